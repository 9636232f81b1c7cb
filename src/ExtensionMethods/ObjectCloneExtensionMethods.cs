using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace FormalLanguages.ExtensionMethods
{
    public static class ObjectCloneExtensionMethods
    {
        /// <summary>
        /// Makes deep-clone of given object, not by simple pass, but by writing object to the stream and then reading it, 
        /// which created new independent copy of that object
        /// </summary>
        /// <typeparam name="T">Generic that contains any type</typeparam>
        /// <param name="obj">Object to clone</param>
        /// <returns>Deep clone of the object</returns>
        public static T DeepClone<T>(this T obj)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                // Every type in the object graph must be marked Serializable, or Serialize throws.
                formatter.Serialize(ms, obj);
                // Without rewinding, Deserialize would start reading at the end of the stream and
                // fail.
                ms.Position = 0;

                return (T)formatter.Deserialize(ms);
            }
        }
    }
}
