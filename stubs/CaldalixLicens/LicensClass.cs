// Stand-in for the maker's licence component (CaldalixLicens.LicensClass), which can't be had
// here. It can verify no licence, so it refuses every one: SetData throws for any data, and no
// flag or value can be read.
using System;

namespace CaldalixLicens
{
    public class LicensClass
    {
        public void SetKey(string key)
        {
        }

        public void SetData(string data)
        {
            throw new UnauthorizedAccessException("The licence can't be verified.");
        }

        public bool get_Bool(short index)
        {
            throw new InvalidOperationException("No licence data.");
        }

        public int get_Int(short index)
        {
            throw new InvalidOperationException("No licence data.");
        }
    }
}
