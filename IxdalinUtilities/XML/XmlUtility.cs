using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ixdalin.Utilities.XML
{
    /// <summary>
    /// Reads and writes objects as XML files or streams with the XmlSerializer.
    /// </summary>
    public static class XmlUtility
    {
        /// <summary>
        /// Writes the object to a file.
        /// </summary>
        public static void Serialize(object obj, string path)
        {
            Serialize(obj, path, false);
        }

        /// <summary>
        /// Writes the object to a file, leaving out the xsi/xsd namespace declarations when asked.
        /// </summary>
        public static void Serialize(object obj, string path, bool omitNamespaces)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Serialize(obj, stream, omitNamespaces);
            }
        }

        /// <summary>
        /// Writes the object to a file with attribute overrides (e.g. members left out for older firmware).
        /// </summary>
        public static void Serialize(object obj, string path, XmlAttributeOverrides overrides)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(obj.GetType(), overrides).Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Writes the object to a stream, which stays open.
        /// </summary>
        public static void Serialize(object obj, Stream stream)
        {
            Serialize(obj, stream, false);
        }

        /// <summary>
        /// Writes the object to a stream, which stays open, leaving out the xsi/xsd namespace
        /// declarations when asked.
        /// </summary>
        public static void Serialize(object obj, Stream stream, bool omitNamespaces)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());

            if (omitNamespaces)
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                serializer.Serialize(stream, obj, namespaces);
            }
            else
            {
                serializer.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Reads an object of the given type from a file.
        /// </summary>
        public static object Deserialize(Type type, string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return Deserialize(type, stream);
            }
        }

        /// <summary>
        /// Reads an object of the given type from a stream.
        /// </summary>
        public static object Deserialize(Type type, Stream stream)
        {
            return new XmlSerializer(type).Deserialize(stream);
        }

        /// <summary>
        /// Tells whether the object can be written as XML and read back (no characters XML forbids).
        /// </summary>
        /// <returns>True when the object's XML is valid.</returns>
        public static bool ValidateInvalidXML(object obj)
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                    new XmlDocument().LoadXml(writer.ToString());
                }

                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
