/*
 * Holds one client's ids and name. Construction allocates a native buffer through the given
 * binding and sets a default name.
 */
using WindowsFormsApplication1.classes;

namespace WindowsFormsApplication1.classes
{
    public class InternalClient
    {
        public double id, iBufferId;
        _39DllClass s39Dll;
        public string name;

        public InternalClient(_39DllClass s39Dll)
        {
            this.s39Dll = s39Dll;
            iBufferId = s39Dll._createbuffer();
            name = "new client";
        }
    
    }
}
