/*
 * Mirrors a 16-byte native exception_ptr as an opaque struct. Copy and Destroy forward to Module1
 * helpers, and Copy skips the call when target is null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        private long data;
        [SpecialName]
        public static unsafe void Copy(exception_ptr* target, exception_ptr* source)
        {
            if (target != null)
            {
                Module1.__ExceptionPtrCopy(target, source);
            }
        }
        [SpecialName]
        public static unsafe void Destroy(exception_ptr* target)
        {
            Module1.__ExceptionPtrDestroy(target);
        }
    }
}
