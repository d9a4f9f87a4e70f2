// Written from its callers (019, 021, 022, 037): the exceptions the plug-ins throw for a failure they
// report as an error or as a warning; the catching code shows the message.
using System;

namespace Stuff
{
    public class MyExceptionError : Exception
    {
        public MyExceptionError(string message) : base(message)
        {
        }
    }


    public class MyExceptionWarning : Exception
    {
        public MyExceptionWarning(string message) : base(message)
        {
        }
    }
}
