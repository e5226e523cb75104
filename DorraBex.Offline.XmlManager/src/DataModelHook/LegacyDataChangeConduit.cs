/*
 * Passes a changed value and its slash-joined XPath to one subscriber held by a lazily created
 * shared instance. InformDataModel builds the path by walking a manager's Parent chain to the
 * root. LegacyDataChanged then invokes the subscriber while a per-thread counter is raised, so
 * code the subscriber reaches can test IsRelaying.
 */
using System;
using System.Collections.Generic;
using DorraBex.Offline.FormDataModel;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.XmlManager.DataModelHook
{
    public sealed class LegacyDataChangeConduit
    {
        private Action<string, string> _subscriber;

        /// <summary>
        /// ThreadStatic gives each thread its own count starting at zero, and a count rather than a
        /// flag keeps IsRelaying true through nested relays.
        /// </summary>
        [ThreadStatic]
        private static int _relaying;

        private LegacyDataChangeConduit()
        {
        }

        public static LegacyDataChangeConduit Instance => Nested.instance;

        /// <summary>
        /// True while a legacy change is being passed to the subscriber on this thread.
        /// </summary>
        public static bool IsRelaying => _relaying > 0;

        public void LegacyDataChanged(string xPath, string value)
        {
            _relaying++;
            try
            {
                _subscriber?.Invoke(xPath, value);
            }
            finally
            {
                _relaying--;
            }
        }

        public void SetSubscriber(Action<string, string> subscriber)
        {
            _subscriber = subscriber;
        }

        public void ClearSubscriber()
        {
            _subscriber = null;
        }

        public static void InformDataModel(XmlCollaboratorManager collaboratorManager, string value) 
        {
            // Paths are gathered from the given manager up to the root, so 'c' under 'b' under 'a'
            // gives [c, b, a], and the reverse below yields 'a/b/c'.
            var paths = new List<string> { collaboratorManager.XPath };
            xmlDataManager temp = collaboratorManager;
            while (temp.Parent != null) 
            {
                temp = temp.Parent;
                paths.Add(temp.XPath);
            }

            paths.Reverse();
            Instance.LegacyDataChanged(paths.ConcatenateWith("/"), value);
        }

        class Nested
        {
            internal static readonly LegacyDataChangeConduit instance = new LegacyDataChangeConduit();
        }
    }
}
