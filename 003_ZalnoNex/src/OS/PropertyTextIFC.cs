using System.Runtime.InteropServices;

namespace OS
{
    /// <summary>
    /// The interface that the configuration reader walks: a node at a time, each node's text held in
    /// unmanaged memory as a zero-terminated string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct PropertyTextReaderIFC
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct NodeInfoS
        {
            public PropertyNodeType type;

            /// <summary>Address of the node's zero-terminated text, 0 when none is held.</summary>
            public long data;
        }
    }

    /// <summary>
    /// The interface that the configuration writer hands its elements and values to.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct PropertyTextWriterIFC
    {
    }

    /// <summary>
    /// The kinds of node in a configuration: the values are the record tags of the binary form.
    /// </summary>
    enum PropertyNodeType : byte
    {
        None = 0,
        StartElement = 1,
        Value = 2,
        EndElement = 3
    }
}
