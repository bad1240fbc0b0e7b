/*
 * Holds a single copied object in static state shared by the whole process: Copy disposes any
 * previous copy and stores the object's own Copy() result, Paste asks that stored copy for a
 * pasted object, and Clear disposes and empties the slot.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;
using System;

namespace Ixdalin.VALMEMEX.Application
{
    public static class Clipboard
    {
        private static ICopyPaste m_ObjectCopy;

        public static void Clear()
        {
            if (m_ObjectCopy != null)
            {
                m_ObjectCopy.Dispose();
                m_ObjectCopy = null;
            }
        }

        public static bool CanCopy(object obj)
        {
            return obj != null && obj is ICopyPaste && (obj as ICopyPaste).CanBeCopied();
        }

        public static void Copy(ICopyPaste obj)
        {
            // Clearing first means a refused copy still empties the slot, so CanPaste then returns
            // false.
            Clear();

            if (CanCopy(obj))
            {
                m_ObjectCopy = obj.Copy();
            }
        }

        public static bool CanPaste()
        {
            return m_ObjectCopy != null && m_ObjectCopy.CanBePasted();
        }

        public static object Paste()
        {
            if (!CanPaste())
            {
                return null;
            }

            return m_ObjectCopy.Paste();
        }

        public static Type GetObjectType()
        {
            return Reflection.GetType(m_ObjectCopy);
        }

        public static object Peek()
        {
            return m_ObjectCopy;
        }
    }
}
