// Stand-in for Syncfusion's AppStateSerializer: keeps named values in memory and writes them, binary
// serialized, to a file (in the user's isolated storage, or at the given path) on PersistNow; a new
// serializer for the same file reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;

namespace Syncfusion.Runtime.Serialization
{
    /// <summary>
    /// Only two of Syncfusion's serialize modes are here; the library's enum also has XML file,
    /// registry and stream modes.
    /// </summary>
    public enum SerializeMode
    {
        IsolatedStorage,
        BinaryFile
    }

    public class AppStateSerializer
    {
        private readonly SerializeMode m_Mode;
        private readonly string m_Path;
        private readonly IsolatedStorageScope m_Scope;
        private Dictionary<string, object> m_Values;

        public AppStateSerializer(SerializeMode mode, object persistPath)
            : this(mode, persistPath, IsolatedStorageScope.User)
        {
        }

        public AppStateSerializer(SerializeMode mode, object persistPath, IsolatedStorageScope scope)
        {
            m_Mode = mode;
            m_Path = Convert.ToString(persistPath);
            m_Scope = scope;
        }

        private Dictionary<string, object> Values
        {
            get
            {
                if (m_Values == null)
                    m_Values = Load() ?? new Dictionary<string, object>();
                return m_Values;
            }
        }

        public void SerializeObject(string key, object value)
        {
            Values[key] = value;
        }

        public object DeserializeObject(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) ? value : null;
        }

        public void PersistNow()
        {
            using (Stream s = Open(FileMode.Create))
                new BinaryFormatter().Serialize(s, Values);
        }

        private Dictionary<string, object> Load()
        {
            try
            {
                using (Stream s = Open(FileMode.Open))
                    return (Dictionary<string, object>)new BinaryFormatter().Deserialize(s);
            }
            catch (Exception e) when (e is IOException || e is System.Runtime.Serialization.SerializationException || e is IsolatedStorageException || e is InvalidCastException)
            {
                return null;
            }
        }

        private Stream Open(FileMode mode)
        {
            if (m_Mode != SerializeMode.IsolatedStorage)
                return new FileStream(m_Path, mode);
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(m_Scope | IsolatedStorageScope.Assembly, null, null);
            return new IsolatedStorageFileStream(Path.GetFileName(m_Path), mode, store);
        }
    }
}
