/*
 * Runs a chat client window over the native binding, sending and receiving through one socket id
 * in server and one buffer id in localBuffer. Each outgoing action clears the buffer, writes an
 * int message code and its payload, and sends it to the ip and port given at construction. A timer
 * polls the same socket, and ClientMessage reads the leading code to show chat text or a name,
 * collect a file part, or save the collected file. Files go out as fixed-size parts followed by an
 * end marker.
 */
using System;
using System.Windows.Forms;
using WindowsFormsApplication1.classes;
using System.IO;

namespace WindowsFormsApplication1
{
    public partial class FormChat : Form
    {
        /// <summary>
        /// Message codes written as the first int of each buffer. This form sends SEND_MESSAGE,
        /// ACCEPT_CLIENT, CLIENT_SET_NAME, CLIENT_SEND_FILE_PART and CLIENT_ENDFILE, and handles
        /// SEND_MESSAGE, CLIENT_GET_NAME, CLIENT_GET_FILE_PART and CLIENT_ENDFILE.
        /// </summary>
        public const int SEND_MESSAGE = 1;
        public const int ACCEPT_CLIENT = 2;
        public const int CLIENT_GET_NAME = 3;
        public const int CLIENT_SET_NAME = 4;
        public const int CLIENT_SEND_FILE_PART = 5;
        public const int CLIENT_GET_FILE_PART = 6;
        public const int CLIENT_ENDFILE = 7;

        public Form1 MainForm;
        /// <summary>
        /// The constructor does not set s39Dll, localBuffer, server or MainForm. The creator must
        /// assign them before the form loads, because Load starts the timer and its first tick
        /// calls s39Dll.
        /// </summary>
        public _39DllClass s39Dll;
        public double localBuffer;
        public double server;
        int counts;
        string ip;
        string port;

        public FormChat(string _ip, string _port)
        {
            InitializeComponent();
            ip = _ip;
            port = _port;
        }

        private void FormChat_Load(object sender, EventArgs e)
        {
            // The designer sets no Interval, so the Windows Forms Timer default of 100 ms applies.
            clientTimer.Start();
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            // The same buffer also receives messages, so each send starts by clearing it.
            s39Dll._clearbuffer(localBuffer);
            s39Dll._writeint(SEND_MESSAGE, localBuffer);
            s39Dll._writestring(textBox1.Text, localBuffer);
            // The box is emptied before the send call, and the send result is not checked.
            textBox1.Text = "";
            s39Dll._sendmessage(server, ip, Convert.ToDouble(port), localBuffer);
        }

        private void FormChat_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sends a bare ACCEPT_CLIENT code with no payload, then closes MainForm.
            s39Dll._clearbuffer(localBuffer);
            s39Dll._writeint(ACCEPT_CLIENT, localBuffer);
            s39Dll._sendmessage(server, ip, Convert.ToDouble(port), localBuffer);
            MainForm.Close();

        }

        private void clientTimer_Tick(object sender, EventArgs e)
        {
            // Len 0 is passed. A result above zero is treated as a message now in localBuffer, and
            // zero or less is ignored.
            double rec = s39Dll._receivemessage(server, 0, localBuffer);
            if (rec > 0)
            {
                ClientMessage(localBuffer);
                s39Dll._clearbuffer(localBuffer);
            }
        }

        /// <summary>
        /// Holds received parts as one char per byte read, until CLIENT_ENDFILE.
        /// </summary>
        private string file = "";

        /// <summary>
        /// This method receive the server message.
        /// </summary>
        /// <param name="bufferId">The buffer where the message was receive.</param>
        void ClientMessage(double bufferId)
        {

            string message;
            // Codes without a case, such as ACCEPT_CLIENT, are ignored and the rest of the buffer
            // is left unread.
            switch ((int)s39Dll._readint(bufferId))
            {
                case FormChat.SEND_MESSAGE:
                    message = s39Dll._readstring(bufferId);
                    this.richTextBox1.Text = richTextBox1.Text + message + '\n';
                    return;
                case FormChat.CLIENT_GET_NAME:
                    message = s39Dll._readstring(bufferId);
                    this.textBox2.Text = message;
                    return;
                // Each part reads exactly 10000 bytes, matching the sender's 10000 writebyte
                // calls. Parts accumulate in file across ticks until CLIENT_ENDFILE arrives, which
                // saves them cut to the file's length it carries, without the last part's padding.
                case CLIENT_GET_FILE_PART:
                    char[] arq = new char[10000];
                    for (int i = 0; i < 10000; i++)
                    {
                        arq[i] = (char)s39Dll._readbyte(bufferId);
                    }
                    file = file + new string(arq, 0, 10000);
                    counts = counts + 1;
                    break;
                case CLIENT_ENDFILE:
                    // Example: three parts give 30000 chars, and an end length of 25000 keeps the
                    // first 25000.
                    file = file.Substring(0, (int)s39Dll._readint(bufferId));
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        using (FileStream fs = File.Create(saveFileDialog1.FileName))
                        {
                            for (int i = 0; i < file.Length; i++)
                            {
                                // Each char is narrowed back to one byte, reversing the char cast
                                // used when the parts were read.
                                fs.WriteByte((byte)file[i]);
                            }
                        }
                    }
                    // Reset even when the save dialog is cancelled, so the next transfer starts
                    // empty.
                    file = "";
                    break;
            }
        }

        /// <summary>
        /// Send a new client name to server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            s39Dll._clearbuffer(localBuffer);
            s39Dll._writeint(FormChat.CLIENT_SET_NAME, localBuffer);
            s39Dll._writestring(textBox2.Text, localBuffer);
            s39Dll._sendmessage(server, ip, Convert.ToDouble(port), localBuffer);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                byte[] arq = new byte[10000];
                int count = 0;
                FileStream read = File.OpenRead(openFileDialog1.FileName);
                while (read.Position < read.Length)
                {
                    // On a short read, Array.Clear zeros the rest so bytes from the previous part
                    // are not sent again.
                    int filled = read.Read(arq, 0, 10000);
                    Array.Clear(arq, filled, 10000 - filled);
                    s39Dll._clearbuffer(localBuffer);
                    s39Dll._writeint(CLIENT_SEND_FILE_PART, localBuffer);
                    s39Dll._writestring(textBox3.Text, localBuffer);
                    // All 10000 slots are written, the ones Read did not fill as zeros, so every
                    // part has the fixed size the receiver expects.
                    for (int i = 0; i < 10000; i++)
                    {
                        s39Dll._writebyte(arq[i], localBuffer);
                    }
                    // count ends as the number of parts and is shown in the message box. An empty
                    // file sends no parts, only the end marker.
                    count++;
                    s39Dll._sendmessage(server, ip, Convert.ToDouble(port), localBuffer);
                    // Blocks the UI thread. A 25000-byte file makes 3 parts, so about 900 ms
                    // of waits, plus 300 ms before the end marker.
                    System.Threading.Thread.Sleep(300);
                }
                System.Threading.Thread.Sleep(300);
                s39Dll._clearbuffer(localBuffer);
                s39Dll._writeint(CLIENT_ENDFILE, localBuffer);
                s39Dll._writestring(textBox3.Text, localBuffer);
                // read.Length is a long and widens to double for the call.
                s39Dll._writeint(read.Length, localBuffer);

                s39Dll._sendmessage(server, ip, Convert.ToDouble(port), localBuffer);

                MessageBox.Show(Convert.ToString(count));
                read.Close();

            }
        }
    }
}
