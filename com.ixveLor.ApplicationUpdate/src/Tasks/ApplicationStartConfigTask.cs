/*
 * Writes a standalone, indented, ASCII-encoded AppStart.Config one folder above the application
 * path. The file records the new version as the folder name and a fixed executable name.
 */
using System.IO;
using System.Text;
using System.Xml;
using com.ixveLor.ApplicationUpdate;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// This task creates the AppStart.config xml file based on 
	/// the new version number
	/// </summary>
	public class ApplicationStartConfigTask : TaskProcessorBase
	{
		public override void Execute()
		{
			string rootPath = ReplaceVariables("${$ApplicationPath}");
			// For an application path of C:\App\2.1, the file resolves to C:\App\AppStart.Config,
			// and an existing file there is overwritten.
			XmlTextWriter xml = new XmlTextWriter( Path.Combine(rootPath, @"..\AppStart.Config"), Encoding.ASCII );
			try
			{
				xml.Formatting = Formatting.Indented;
				xml.WriteStartDocument( true );
				xml.WriteStartElement( "Config" );
				xml.WriteStartElement( "AppFolderName" );
				xml.WriteString( ReplaceVariables("${NewVersion}") );
				xml.WriteEndElement();
				xml.WriteStartElement( "AppExeName" );
				xml.WriteString( "BRITERIOApplication.exe" );
				xml.WriteEndElement();
				xml.WriteEndElement();
			}
			finally
			{
				// Close runs even when a write throws, so the file handle is released.
				xml.Close();
			}

		}
	}
}
