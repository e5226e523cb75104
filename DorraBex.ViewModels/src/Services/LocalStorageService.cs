using System;
using System.IO;
using System.Xml.Serialization;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// Keeps forms of the new data model in the user's folder, one encrypted "SaveId.vmf" file per
    /// form holding the form's XML.
    /// </summary>
    public class LocalStorageService
    {
        private const string FileExtension = ".vmf";

        /// <summary>
        /// A form saved for the first time is given a new SaveId; its metadata is stamped with the
        /// version and time of the save.
        /// </summary>
        public void Save(IExposeMetadata formData)
        {
            if (formData == null)
            {
                throw new ArgumentNullException("formData");
            }

            var model = formData as ModelBase;
            if (model == null)
            {
                throw new ArgumentException("Only data models can be saved", "formData");
            }

            if (string.IsNullOrEmpty(formData.Metadata.SaveId))
            {
                formData.Metadata.SaveId = Guid.NewGuid().ToString("N");
            }

            FormMetadata.Initialise(formData);

            using (var stream = new MemoryStream())
            {
                new XmlSerializer(model.GetType()).Serialize(stream, model);
                stream.Seek(0, SeekOrigin.Begin);
                StorageManager.NewInstance.SaveToFile(GetFile(formData.Metadata.SaveId), stream, true);
            }
        }

        /// <summary>
        /// The form saved under the id; throws FileNotFoundException when there is none.
        /// </summary>
        public T Load<T>(string saveId) where T : ModelBase
        {
            var file = GetFile(saveId);
            if (!file.Exists)
            {
                throw new FileNotFoundException("No form is saved under id " + saveId, file.FullName);
            }

            using (var stream = StorageManager.NewInstance.LoadFromFile(file, true))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public bool Exists(string saveId)
        {
            return !string.IsNullOrEmpty(saveId) && GetFile(saveId).Exists;
        }

        public void Delete(string saveId)
        {
            var file = GetFile(saveId);
            if (file.Exists)
            {
                file.IsReadOnly = false;
                file.Delete();
            }
        }

        private static FileInfo GetFile(string saveId)
        {
            if (string.IsNullOrEmpty(saveId))
            {
                throw new ArgumentNullException("saveId");
            }

            return new FileInfo(Path.Combine(StorageLocator.GetUserSpecificFolder().FullName, saveId + FileExtension));
        }
    }
}
