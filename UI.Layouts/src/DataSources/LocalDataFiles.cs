using System.IO;
using System.Runtime.Serialization;

namespace MiroVex.DataServices.DataSources
{
    /// <summary>
    /// The sample data bundled with the application as embedded resources.
    /// </summary>
    public static class LocalDataFiles
    {
        /// <summary>
        /// Reads the named resource, XML of T as the data contract serializer writes it.
        /// </summary>
        public static T LoadData<T>(string resourceName)
        {
            using (Stream stream = typeof(LocalDataFiles).Assembly.GetManifestResourceStream(resourceName))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
