/*
 * Wraps a window handle given as a number so it can be used wherever an IWin32Window is expected.
 */
using System;
using System.Windows.Forms;

namespace AlriNo
{
    public class ParentWndWrapper : IWin32Window
    {
        IntPtr m_Handle;
        public ParentWndWrapper(long pParent)
        {
            m_Handle = new IntPtr(pParent);
        }

        public IntPtr Handle
        {
            get { return (m_Handle); }
        }
    }
}
