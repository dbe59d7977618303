/*
 * Exposes the native library's socket, buffer, checksum and file exports to managed code.
 * Constructing an instance calls dllInit, so callers create an instance before using the wrappers,
 * although the public static externs can also be called without that step. Socket, buffer and file
 * calls each take an id returned earlier as a double, the way InternalClient keeps the result of
 * createbuffer as its buffer id. FormChat uses it through clearbuffer, writeint, writestring,
 * writebyte, sendmessage, receivemessage, readint, readstring and readbyte.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication1.classes
{
    /// <summary>
    /// Thin binding over the native library. Each export is declared twice: once as a static extern
    /// and once as an underscore-prefixed instance wrapper that forwards it unchanged, but for a
    /// returned string, which the wrapper copies out of the native pointer. Every number
    /// crosses the boundary as a double in both directions. That includes socket, buffer and file
    /// ids, so keep them as double rather than narrowing to int.
    /// </summary>
    public class _39DllClass {

        /// <summary>
        /// No CallingConvention is given, so every import uses the platform default, which is
        /// stdcall on Windows. In a 32-bit process a native export built with another convention
        /// unbalances the stack. The library is loaded on the first call into any import, so a
        /// missing 39dll.dll surfaces as DllNotFoundException from the constructor's dllInit call.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "dllInit")]
        public static extern double dllInit();

        /// <summary>
        /// Every string argument is passed as a null-terminated ANSI copy made for that call only,
        /// and characters the code page cannot represent may be replaced. A missing export raises
        /// EntryPointNotFoundException on the first call of that one method, not at load.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "tcpconnect")]
        public static extern double tcpconnect(string szPartName,double iPort,double iMode);
        [DllImport("39dll.dll", EntryPoint = "tcplisten")]
        public static extern double tcplisten(double iPort,double iMax,double iMode);
        [DllImport("39dll.dll", EntryPoint = "tcpaccept")]
        public static extern double tcpaccept(double sockid,double mode);
        /// <summary>
        /// No CharSet is set, so strings in both directions use the default ANSI marshaling.
        /// A returned string stays in the library's own memory, so it comes back as a pointer that
        /// the wrapper copies with PtrToStringAnsi and nothing frees.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "tcpip")]
        public static extern IntPtr tcpip(double sockid);
        [DllImport("39dll.dll", EntryPoint = "setnagle")]
        public static extern double setnagle(double sockid,double value);
        [DllImport("39dll.dll", EntryPoint = "tcpconnected")]
        public static extern double tcpconnected(double sockid);
        [DllImport("39dll.dll", EntryPoint = "udpconnect")]
        public static extern double udpconnect(double port,double mode);
        /// <summary>
        /// sendmessage takes the destination ip and port on every call. FormChat passes its stored
        /// ip, its port converted from text, the socket id in server and the buffer id in
        /// localBuffer.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "sendmessage")]
        public static extern double sendmessage(double sockid,string ip,double port,double buffid);
        [DllImport("39dll.dll", EntryPoint = "receivemessage")]
        public static extern double receivemessage(double sockid,double len,double buffid);
        /// <summary>
        /// peekmessage has the same parameters as receivemessage, and FormChat calls only
        /// receivemessage.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "peekmessage")]
        public static extern double peekmessage(double sockid,double len,double buffid);
        [DllImport("39dll.dll", EntryPoint = "setformat")]
        public static extern double setformat(double sockid,double mode,string sep);
        /// <summary>
        /// lastinIP returns a pointer and lastinPort a number, so only the address goes through a
        /// string copy in its wrapper.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "lastinIP")]
        public static extern IntPtr lastinIP();
        [DllImport("39dll.dll", EntryPoint = "lastinPort")]
        public static extern double lastinPort();
        [DllImport("39dll.dll", EntryPoint = "setsync")]
        public static extern double setsync(double sockid,double mode);
        [DllImport("39dll.dll", EntryPoint = "closesock")]
        public static extern double closesock(double sockid);
        [DllImport("39dll.dll", EntryPoint = "socklasterror")]
        public static extern double socklasterror(double sockid);
        /// <summary>
        /// myhost, hostip, readchars, readstring, readsep, getmacaddress, md5string, md5buffer and
        /// uinttoip also return IntPtr, and each has a wrapper that returns a copied string.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "myhost")]
        public static extern IntPtr myhost();
        [DllImport("39dll.dll", EntryPoint = "compareip")]
        public static extern double compareip(string ip,string mask);
        [DllImport("39dll.dll", EntryPoint = "sockexit")]
        public static extern double sockexit();

        [DllImport("39dll.dll", EntryPoint = "sockstart")]
        public static extern double sockstart();

        [DllImport("39dll.dll", EntryPoint = "hostip")]
        public static extern IntPtr hostip(string host);
        [DllImport("39dll.dll", EntryPoint = "getsocketid")]
        public static extern double getsocketid(double sockid);
        //buffer

        [DllImport("39dll.dll", EntryPoint = "writebyte")]
        public static extern double writebyte(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writeshort")]
        public static extern double writeshort(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writeushort")]
        public static extern double writeushort(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writeint")]
        public static extern double writeint(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writeuint")]
        public static extern double writeuint(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writefloat")]
        public static extern double writefloat(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writedouble")]
        public static extern double writedouble(double val,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writechars")]
        public static extern double writechars(string str,double buffid);
        [DllImport("39dll.dll", EntryPoint = "writestring")]
        public static extern double writestring(string str,double buffid);
        [DllImport("39dll.dll", EntryPoint = "readbyte")]
        public static extern double readbyte(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readshort")]
        public static extern double readshort(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readushort")]
        public static extern double readushort(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readint")]
        public static extern double readint(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readuint")]
        public static extern double readuint(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readfloat")]
        public static extern double readfloat(double buffid);
        [DllImport("39dll.dll", EntryPoint = "readdouble")]
        public static extern double readdouble(double buffid);
        /// <summary>
        /// readchars takes a length but still returns a pointer. The wrapper's PtrToStringAnsi copy
        /// stops at the first zero byte, so the managed string can be shorter than len.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "readchars")]
        public static extern IntPtr readchars(double len,double buffid);
        [DllImport("39dll.dll", EntryPoint = "readstring")]
        public static extern IntPtr readstring(double buffid);
        [DllImport("39dll.dll", EntryPoint = "clearbuffer")]
        public static extern double clearbuffer(double buffid);
        /// <summary>
        /// InternalClient calls createbuffer once per instance and stores the result as its buffer
        /// id.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "createbuffer")]
        public static extern double createbuffer();
        [DllImport("39dll.dll", EntryPoint = "readsep")]
        public static extern IntPtr readsep(string sep,double buffid);
        [DllImport("39dll.dll", EntryPoint = "getpos")]
        public static extern double getpos(double pos,double buffid);
        [DllImport("39dll.dll", EntryPoint = "buffsize")]
        public static extern double buffsize(double buffid);
        [DllImport("39dll.dll", EntryPoint = "setpos")]
        public static extern double setpos(double pos,double buffid);
        [DllImport("39dll.dll", EntryPoint = "bytesleft")]
        public static extern double bytesleft(double buffid);
        [DllImport("39dll.dll", EntryPoint = "freebuffer")]
        public static extern double freebuffer(double buffid);
        /// <summary>
        /// copybuffer takes the destination id first and the source id last. copybuffer2 keeps that
        /// order and adds start and len between them.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "copybuffer")]
        public static extern double copybuffer(double destinationid,double sourceid);
        [DllImport("39dll.dll", EntryPoint = "copybuffer2")]
        public static extern double copybuffer2(double destinationid,double start,
            double len, double sourceid);
        [DllImport("39dll.dll", EntryPoint = "getmacaddress")]
        public static extern IntPtr getmacaddress();
        [DllImport("39dll.dll", EntryPoint = "md5string")]
        public static extern IntPtr md5string(string str);
        [DllImport("39dll.dll", EntryPoint = "md5buffer")]
        public static extern IntPtr md5buffer(double buffid);
        [DllImport("39dll.dll", EntryPoint = "bufferencrypt")]
        public static extern double bufferencrypt(string pass,double buffid);

        //advanced buffer

        [DllImport("39dll.dll", EntryPoint = "adler32")]
        public static extern double adler32(double buffid);

        //file functions

        [DllImport("39dll.dll", EntryPoint = "bufferexists")]
        public static extern double bufferexists(double buffid);
        [DllImport("39dll.dll", EntryPoint = "netconnected")]
        public static extern double netconnected();
        /// <summary>
        /// The file imports work with file ids. filewrite and fileread take both a file id and a
        /// buffer id, and the file id comes first.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "fileopen")]
        public static extern double fileopen(string name,double mode);
        [DllImport("39dll.dll", EntryPoint = "fileclose")]
        public static extern double fileclose(double fileid);
        [DllImport("39dll.dll", EntryPoint = "filewrite")]
        public static extern double filewrite(double fileid,double buffid);
        [DllImport("39dll.dll", EntryPoint = "fileread")]
        public static extern double fileread(double fileid,double bytes,double buffid);
        [DllImport("39dll.dll", EntryPoint = "filepos")]
        public static extern double filepos(double fileid);
        [DllImport("39dll.dll", EntryPoint = "filesetpos")]
        public static extern double filesetpos(double fileid,double pos);
        [DllImport("39dll.dll", EntryPoint = "filesize")]
        public static extern double filesize(double fileid);
        /// <summary>
        /// iptouint and uinttoip form a pair. Any unsigned 32-bit value, up to 4294967295, is exact
        /// in a double, so the managed side loses nothing in the round trip.
        /// </summary>
        [DllImport("39dll.dll", EntryPoint = "iptouint")]
        public static extern double iptouint(string ip);
        [DllImport("39dll.dll", EntryPoint = "uinttoip")]
        public static extern IntPtr uinttoip(double ip);

        /// <summary>
        /// Calls dllInit on every construction and discards its result, so a second instance calls
        /// it again.
        /// </summary>
        public _39DllClass() {
            dllInit();
        }

        /// <summary>
        /// The socket wrappers add no validation or error handling. Results and failure
        /// values come straight from the native call.
        /// </summary>
        public double _tcpconnect(string szPartName,double iPort,double iMode)
        {
            return tcpconnect(szPartName,iPort,iMode);
        }
        public double _tcplisten(double iPort,double iMax,double iMode)
        {
            return tcplisten(iPort,iMax,iMode);
        }
        public double _tcpaccept(double sockid,double mode)
        {
            return tcpaccept(sockid,mode);
        }
        public string _tcpip(double sockid)
        {
            // PtrToStringAnsi copies up to the first zero byte and returns null for IntPtr.Zero.
            // This wrapper and the other string wrappers can therefore return null.
            return Marshal.PtrToStringAnsi(tcpip(sockid));
        }
        public double _setnagle(double sockid,double value)
        {
            return setnagle(sockid,value);
        }
        public double _tcpconnected(double sockid)
        {
            return tcpconnected(sockid);
        }
        public double _udpconnect(double port,double mode)
        {
            return udpconnect(port,mode);
        }
        public double _sendmessage(double sockid,string ip,double port,double buffid)
        {
            // The result is returned unchecked, and FormChat discards it on every send.
            return sendmessage(sockid,ip,port,buffid);
        }
        public double _receivemessage(double sockid,double len,double buffid)
        {
            // FormChat's timer calls this on every tick with len 0, reusing the same localBuffer
            // for each poll.
            return receivemessage(sockid,len,buffid);
        }
        public double _peekmessage(double sockid,double len,double buffid)
        {
            return peekmessage(sockid,len,buffid);
        }
        public double _setformat(double sockid,double mode,string sep)
        {
            return setformat(sockid,mode,sep);
        }
        public string _lastinIP()
        {
            return Marshal.PtrToStringAnsi(lastinIP());
        }
        public double _lastinPort()
        {
            return lastinPort();
        }
        public double _setsync(double sockid,double mode)
        {
            return setsync(sockid,mode);
        }
        public double _closesock(double sockid)
        {
            return closesock(sockid);
        }
        public double _socklasterror(double sockid)
        {
            return socklasterror(sockid);
        }
        public string _myhost()
        {
            return Marshal.PtrToStringAnsi(myhost());
        }
        public double _compareip(string ip,string mask)
        {
            return compareip(ip,mask);
        }
        public double _sockexit()
        {
            return sockexit();
        }
        public double _sockstart()
        {
            return sockstart();
        }
        public string _hostip(string host)
        {
            return Marshal.PtrToStringAnsi(hostip(host));
        }
        public double _getsocketid(double sockid)
        {
            return getsocketid(sockid);
        }
        //buffer
        public double _writebyte(double val,double buffid)
        {
            // A byte argument widens implicitly to double here. FormChat relies on this when it
            // passes each byte of a file chunk.
            return writebyte(val,buffid);
        }
        public double _writeshort(double val,double buffid)
        {
            return writeshort(val,buffid);
        }
        public double _writeushort(double val,double buffid)
        {
            return writeushort(val,buffid);
        }
        public double _writeint(double val,double buffid)
        {
            // FormChat passes int constants and a long file length, and both widen implicitly to
            // double. Integers up to 2^53, 9007199254740992, stay exact, which covers any file
            // length.
            return writeint(val,buffid);
        }
        public double _writeuint(double val,double buffid)
        {
            return writeuint(val,buffid);
        }
        public double _writefloat(double val,double buffid)
        {
            return writefloat(val,buffid);
        }
        public double _writedouble(double val,double buffid)
        {
            return writedouble(val,buffid);
        }
        public double _writechars(string str,double buffid)
        {
            return writechars(str,buffid);
        }
        public double _writestring(string str,double buffid)
        {
            // FormChat writes chat text, the nick box and the client-name box through this
            // wrapper.
            return writestring(str,buffid);
        }
        public double _readbyte(double buffid)
        {
            // FormChat calls this 10000 times per file part, one native call per byte, and casts
            // each result to char.
            return readbyte(buffid);
        }
        public double _readshort(double buffid)
        {
            return readshort(buffid);
        }
        public double _readushort(double buffid)
        {
            return readushort(buffid);
        }
        public double _readint(double buffid)
        {
            // FormChat casts the double with (int), which truncates toward zero, for both the
            // message code and the end-of-file length.
            return readint(buffid);
        }
        public double _readuint(double buffid)
        {
            return readuint(buffid);
        }
        public double _readfloat(double buffid)
        {
            return readfloat(buffid);
        }
        public double _readdouble(double buffid)
        {
            return readdouble(buffid);
        }
        public string _readchars(double len,double buffid)
        {
            return Marshal.PtrToStringAnsi(readchars(len,buffid));
        }
        public string _readstring(double buffid)
        {
            // FormChat reads chat lines and names through this. Text ends at the first zero byte,
            // as with every PtrToStringAnsi copy.
            return Marshal.PtrToStringAnsi(readstring(buffid));
        }
        public double _clearbuffer(double buffid)
        {
            // FormChat calls this before every message it writes and after every message it
            // handles, so one buffer serves both directions.
            return clearbuffer(buffid);
        }
        public double _createbuffer()
        {
            // InternalClient keeps this result in iBufferId.
            return createbuffer();
        }
        public string _readsep(string sep,double buffid)
        {
            // The separator goes in as ANSI text, and the result comes back through the same
            // pointer copy as the other string wrappers.
            return Marshal.PtrToStringAnsi(readsep(sep,buffid));
        }
        public double _getpos(double pos,double buffid)
        {
            return getpos(pos,buffid);
        }
        public double _buffsize(double buffid)
        {
            return buffsize(buffid);
        }
        public double _setpos(double pos,double buffid)
        {
            return setpos(pos,buffid);
        }
        public double _bytesleft(double buffid)
        {
            return bytesleft(buffid);
        }
        public double _freebuffer(double buffid)
        {
            return freebuffer(buffid);
        }
        public double _copybuffer(double destinationid,double sourceid)
        {
            return copybuffer(destinationid,sourceid);
        }
        public double _copybuffer2(double destinationid,double start,
            double len,double sourceid)
        {
            return copybuffer2(destinationid,start,len,sourceid);
        }
        public string _getmacaddress()
        {
            return Marshal.PtrToStringAnsi(getmacaddress());
        }
        public string _md5string(string str)
        {
            // Input and output are both ANSI text. Characters outside the code page are converted
            // before the native call sees them, so such input is hashed in its converted form.
            return Marshal.PtrToStringAnsi(md5string(str));
        }
        public string _md5buffer(double buffid)
        {
            return Marshal.PtrToStringAnsi(md5buffer(buffid));
        }
        public double _bufferencrypt(string pass,double buffid)
        {
            return bufferencrypt(pass,buffid);
        }

        //advanced buffer

        public double _adler32(double buffid)
        {
            return adler32(buffid);
        }

        //file functions

        public double _bufferexists(double buffid)
        {
            return bufferexists(buffid);
        }
        public double _netconnected()
        {
            return netconnected();
        }
        public double _fileopen(string name,double mode)
        {
            // name is passed as ANSI text, so a path with characters outside the code page may
            // reach the native call altered.
            return fileopen(name,mode);
        }
        public double _fileclose(double fileid)
        {
            return fileclose(fileid);
        }
        public double _filewrite(double fileid,double buffid)
        {
            return filewrite(fileid,buffid);
        }
        public double _fileread(double fileid,double bytes,double buffid)
        {
            return fileread(fileid,bytes,buffid);
        }
        public double _filepos(double fileid)
        {
            return filepos(fileid);
        }
        public double _filesetpos(double fileid,double pos)
        {
            // File id comes before position here, while setpos for buffers takes the position
            // first.
            return filesetpos(fileid,pos);
        }
        public double _filesize(double fileid)
        {
            return filesize(fileid);
        }
        public double _iptouint(string ip)
        {
            return iptouint(ip);
        }
        public string _uinttoip(double ip)
        {
            // Counterpart of _iptouint on the managed side: a number goes in and a copied address
            // string comes out.
            return Marshal.PtrToStringAnsi(uinttoip(ip));
        }
    }
}
