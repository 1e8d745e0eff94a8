using System.Xml;
using Albelio.Buddy.Portables.Models;
using Albelio.Buddy.Portables.Models.Buddy;
using System.IO;
using System;
using System.Xml.Serialization;

namespace Albelio.Buddy.Droid.Phone.UI
{
    /// <summary>
    /// Keeps one tutorial state for the whole process in a static field, loaded lazily from the
    /// app's private folder.
    /// </summary>
    public class TutorialHelper
    {
        /// <summary>
        /// store it in the normal location for the phone rather than the SD card
        /// </summary>
        private const string FILE_NAME =  "/tutorial.xml";

        /// <summary>
        /// This class is how we track the tutorial throughout the lifetime of the app
        /// </summary>
        private static Tutorial _currentTutorial;
        public static Tutorial CurrentTutorial
        {
            get
            {
                // The file is only read on first access; after that the cached object is returned,
                // even if the file changes on disk.
                if (_currentTutorial == null)
                {
                    var environmentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    var fileNameToBeUsed = environmentPath + FILE_NAME;

                    // With no save file yet, a fresh Tutorial is used but nothing is written until
                    // SaveTutorial is called.
                    if (File.Exists(fileNameToBeUsed))
                    {
                        using (var reader = new StreamReader(fileNameToBeUsed))
                        {
                            var serializer = new XmlSerializer(typeof(Tutorial));

                            // A malformed file makes Deserialize throw, and the cache stays null,
                            // so the next access tries again.
                            _currentTutorial = (Tutorial)serializer.Deserialize(reader);
                        }
                    }
                    else
                    {
                        _currentTutorial = new Tutorial();
                    }
                }
                    
                return _currentTutorial;
            }
        }

        /// <summary>
        /// Restore the tutorial settings
        /// </summary>
        public static void ClearSaveFile()
        {
            // Replaces the cache first, so SaveTutorial writes the default state rather than the
            // old one.
            _currentTutorial = new Tutorial();
            SaveTutorial();
        }

        /// <summary>
        /// Saves the file to the device NOTE: This isn't to the SD Path as it wouldn't be 
        /// persistent enough.
        /// </summary>
        public static void SaveTutorial()
        {
            var serializer = new XmlSerializer(typeof(Tutorial));
            
            using(var sw = new StringWriter())
            {
                // Reading CurrentTutorial may load the file first, so saving before any read just
                // writes back what is already stored.
                serializer.Serialize(sw, CurrentTutorial);

                var document = new XmlDocument();

                document.LoadXml(sw.ToString());

                var environmentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                var fileNameToBeUsed = environmentPath + FILE_NAME;

                // Overwrites any existing file at the same path with the current state.
                document.Save(fileNameToBeUsed);

            }
            
        }
    }
}
