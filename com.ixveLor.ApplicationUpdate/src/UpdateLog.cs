/*
 * Writes an XML log of update activity to a file. The constructor opens an UpdateLog root element,
 * each WriteEntry adds one Entry element with a category and a local timestamp and flushes it, and
 * Close ends the root and closes the writer. Write failures are rethrown unless IgnoreWriteErrors
 * is set, and a closed log throws ObjectDisposedException. DetailLevel Verbose adds the full
 * exception text and the task details.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate
{
	public class UpdateLog
	{
		XmlTextWriter			mWriter;

		bool					mIgnoreWriteErrors;
	
		UpdateLogDetailLevel	mDetailLevel;
				
		public UpdateLog( string fileName, bool ignoreWriteErrors )
		{
			mWriter				= new XmlTextWriter( fileName, Encoding.ASCII );
			mWriter.Formatting	= Formatting.Indented;
			mWriter.Indentation = 2;
			mWriter.WriteStartElement( "UpdateLog" );

			mIgnoreWriteErrors	= ignoreWriteErrors;
		}
		void WriteStartEntry( UpdateLogEntryType entryType )
		{	
			mWriter.WriteStartElement( "Entry" );
			mWriter.WriteAttributeString( "category", entryType.ToString() );
			// DateTime.Now.ToString() uses the current culture's format, so the timestamp text
			// depends on machine settings.
			mWriter.WriteAttributeString( "createdOn", DateTime.Now.ToString() );		
		}
		void WriteEndEntry()
		{
			mWriter.WriteEndElement();
			// Flushing after every entry puts each finished entry on disk before the root element
			// is closed.
			mWriter.Flush();
		}
		void CheckNotDisposed()
		{
			if( mWriter == null )
				throw new ObjectDisposedException( this.GetType().Name );
		}
		/// <summary>
		/// Task data is XML-serialized under a Data element only when its type implements
		/// ISerializable. A SerializationException is swallowed so that the Task element still gets
		/// closed.
		/// </summary>
		void WriteTaskExceptionData( TaskException exception )
		{
			mWriter.WriteStartElement( "Task" );
			mWriter.WriteAttributeString( "name", exception.TaskName );
			mWriter.WriteAttributeString( "type", exception.TaskType.Name );

			if( exception.TaskData != null && typeof( ISerializable ).IsAssignableFrom( exception.TaskData.GetType() ) )
			{
				try
				{
					XmlSerializer serializer			= new XmlSerializer( exception.TaskData.GetType(), new XmlRootAttribute( "Data" ) );
					XmlSerializerNamespaces namespaces	= new XmlSerializerNamespaces();				
					serializer.Serialize( mWriter, exception.TaskData, namespaces );
				}
				catch( SerializationException )
				{
					// can't serialize task data
				}
			}

			mWriter.WriteEndElement();
		}

		public void WriteEntry( UpdateLogEntryType entryType, string message )
		{
			CheckNotDisposed();				
			
			try
			{					
				WriteStartEntry( entryType );
				mWriter.WriteString( message );
				WriteEndEntry();
			}
			catch
			{
				if( !mIgnoreWriteErrors )
					throw;
			}
		}
		/// <summary>
		/// The text is formatted with the invariant culture before the other overload runs, so a
		/// bad format string throws even when IgnoreWriteErrors is set.
		/// </summary>
		public void WriteEntry( UpdateLogEntryType entryType, string message, params object[] args )
		{
			WriteEntry( entryType, string.Format( CultureInfo.InvariantCulture, message, args ) );
		}
		/// <summary>
		/// A null exception still writes an entry in the Exception category, just without an
		/// Exception element. Levels other than Verbose write only the exception's message.
		/// </summary>
		public void WriteEntry( Exception exception )
		{
			CheckNotDisposed();				
			
			try
			{
				WriteStartEntry( UpdateLogEntryType.Exception );

				if( exception != null )
				{
					mWriter.WriteStartElement( "Exception" );
					if( mDetailLevel == UpdateLogDetailLevel.Verbose )
						mWriter.WriteString( exception.ToString() );
					else
						mWriter.WriteString( exception.Message );
					mWriter.WriteEndElement();
				}

				if( mDetailLevel == UpdateLogDetailLevel.Verbose )
				{
					TaskException taskException = exception as TaskException;				
					if( taskException != null )
						WriteTaskExceptionData( taskException );
				}

				WriteEndEntry();
			}
			catch
			{
				if( !mIgnoreWriteErrors )
					throw;
			}
		}

		public bool IgnoreWriteErrors
		{
			get{ return mIgnoreWriteErrors; }
			set{ mIgnoreWriteErrors = value; }
		}
		
		public UpdateLogDetailLevel DetailLevel
		{
			get{ return mDetailLevel; }
			
			set
			{
				// Rejects any value not declared in UpdateLogDetailLevel, such as an arbitrary
				// integer cast to the enum.
				if( !Enum.IsDefined( typeof( UpdateLogDetailLevel ), value ) )
					throw new ArgumentOutOfRangeException( "value", value, string.Empty );

				mDetailLevel = value;
			}
		}

		/// <summary>
		/// Acts only while a writer exists. mWriter is cleared in finally, so later writes throw
		/// ObjectDisposedException even if closing failed.
		/// </summary>
		public void Close()
		{
			if( mWriter != null && mWriter.BaseStream != null )
			{
				try
				{
					mWriter.WriteEndElement();
					mWriter.Close();
				}
				finally
				{
					mWriter = null;
				}
			}
			
			GC.SuppressFinalize( this );
		}
	}

}
