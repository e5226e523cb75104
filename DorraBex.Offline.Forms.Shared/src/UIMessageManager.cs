using System;
using System.Resources;
using System.Reflection;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Retrieve a UI message from the resources based on the supplied messageKey.
	/// </summary>
	public sealed class UIMessageManager
	{
		/// <summary>
		/// Created once by the static constructor and shared by every caller. Resource lookups read
		/// the satellite assemblies for the current UI culture.
		/// </summary>
		private static System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// The Ctor is hidden because it is a utility class.
		/// </summary>
		private UIMessageManager()
		{
		}

		static UIMessageManager()
		{
			resourceManager = new System.Resources.ResourceManager("DorraBex.Offline.Forms.Shared.Resources.UIMessages", System.Reflection.Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Gets a message from the UI message resource file.
		/// </summary>
		/// <param name="messageName">A uimessage located within the UIMessage.resx file.</param>
		/// <returns>The text of the message.</returns>
		public static string GetString(UIMessage messageName)
		{
			// Enum.IsDefined rejects values cast from integers with no named member, so every key
			// passed to the resource lookup is an enum name.
			if (!Enum.IsDefined(typeof(UIMessage), messageName))			
			{
				// The parameter name here must match the method parameter so the exception points
				// at the right argument.
				throw new ArgumentException(string.Format("The UIMessage {0} is not defined.", messageName), "messageName");
			}

			// You will need to update the resources file if you change the
			// resource base name.  To change a resource base name,
			// right click on the resx file in a project and rename it.		
			return resourceManager.GetString(messageName.ToString());
		}
	}
}
