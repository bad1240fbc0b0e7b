/*
 * Replays the binary configuration node by node into a PropertyXmlWriter on top of the given
 * XmlTextWriter. For bytes 01 'a' 00 02 '4' '2' 00 03 'a' 00 it calls StartElement, WriteValue and
 * EndElement with "a", "42" and "a". An empty array writes nothing.
 */
using System;
using System.IO;
using System.Xml;
using OS;

namespace ZalnoNex.Config
{
    public partial class XmlConfigWriter
    {
        /// <summary>
        /// Writes the binary configuration (see XmlConfigReader) back as XML: each tag byte with its
        /// zero-terminated text becomes an element start, a value or an element end.
        /// </summary>
        private unsafe void Write(byte[] configData, XmlTextWriter textWriter)
        {
            PropertyXmlWriter propertyWriter = new PropertyXmlWriter(textWriter);
            try
            {
                // The array is pinned so pText stays valid while the writer reads the
                // zero-terminated text in place.
                fixed (byte* pData = configData)
                {
                    int position = 0;
                    while (position < configData.Length)
                    {
                        PropertyNodeType type = (PropertyNodeType)pData[position++];
                        sbyte* pText = (sbyte*)(pData + position);
                        while (position < configData.Length && pData[position] != 0)
                            position++;
                        // Reaching the end before a zero means the last node has no terminator,
                        // for example a lone tag byte at the very end.
                        if (position >= configData.Length)
                            throw new InvalidDataException("The configuration data ends inside a node.");
                        position++;

                        switch (type)
                        {
                            case PropertyNodeType.StartElement:
                                propertyWriter.StartElement(pText);
                                break;
                            case PropertyNodeType.Value:
                                propertyWriter.WriteValue(pText);
                                break;
                            case PropertyNodeType.EndElement:
                                propertyWriter.EndElement(pText);
                                break;
                            // None (0) and any tag above 3 land here.
                            default:
                                throw new InvalidDataException("Unknown node in the configuration data: " + (byte)type);
                        }
                    }
                }
            }
            finally
            {
                // This also runs after an exception, so the text writer is closed even when the
                // data is rejected.
                propertyWriter.Destroy();
                textWriter.Close();
            }
        }
    }
}
