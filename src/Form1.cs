/*
 * Lets the user either connect to a chat server at the typed address and hand that connection to a
 * new FormChat, or host a relay server on the typed port. Hosting starts serverTimer; each tick
 * accepts waiting sockets, greets each new client with CLIENT_GET_NAME and its current name, then
 * polls every client without blocking and passes each received message to ServerMessage. All
 * server output goes through the single serverBuffer: StartMessage clears it and writes the tag,
 * the caller appends the payload, and SendTo sends it, so each message must be finished before the
 * next StartMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsFormsApplication1.classes;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The main window. It connects to a chat server and opens a FormChat for it, and it can host
    /// the server itself, relaying the tags that FormChat sends between the connected clients.
    /// </summary>
    public partial class Form1 : Form
    {
        public _39DllClass s39Dll = new _39DllClass();
        /// <summary>
        /// Clients are matched by name through Find, which returns the first match, so with
        /// duplicate names file parts go to whichever of them was accepted earliest.
        /// </summary>
        public List<InternalClient> clients = new List<InternalClient>();
        double listener;
        double serverBuffer;

        public Form1()
        {
            InitializeComponent();
        }

        private void bConnect_Click(object sender, EventArgs e)
        {
            double server = s39Dll._tcpconnect(textBoxIp.Text, Convert.ToDouble(textBoxPort.Text), 1);
            // A handle of zero or below is taken as a failed connection.
            if (server <= 0)
            {
                MessageBox.Show("Could not connect to " + textBoxIp.Text + ":" + textBoxPort.Text);
                return;
            }
            FormChat chat = new FormChat(textBoxIp.Text, textBoxPort.Text);
            chat.MainForm = this;
            chat.s39Dll = s39Dll;
            // The chat window gets a buffer of its own, so its writes never mix with serverBuffer
            // when this same form also hosts the server.
            chat.localBuffer = s39Dll._createbuffer();
            chat.server = server;
            chat.Show();
            // The form is hidden rather than closed, because closing the form given to
            // Application.Run ends the program; a hosting form's timer keeps relaying while
            // hidden.
            Hide();
        }

        private void bCreateServer_Click(object sender, EventArgs e)
        {
            listener = s39Dll._tcplisten(Convert.ToDouble(textBoxPort.Text), 10, 1);
            if (listener <= 0)
            {
                MessageBox.Show("Could not create a server on port " + textBoxPort.Text);
                return;
            }
            serverBuffer = s39Dll._createbuffer();
            // Disabling the button keeps a second click from overwriting listener and
            // serverBuffer.
            bCreateServer.Enabled = false;
            serverTimer.Start();
        }

        /// <summary>
        /// Accepts every waiting client, then handles at most one message per client.
        /// </summary>
        private void serverTimer_Tick(object sender, EventArgs e)
        {
            double socket;
            while ((socket = s39Dll._tcpaccept(listener, 1)) > 0)
            {
                InternalClient client = new InternalClient(s39Dll);
                client.id = socket;
                clients.Add(client);
                StartMessage(FormChat.CLIENT_GET_NAME);
                s39Dll._writestring(client.name, serverBuffer);
                SendTo(client);
            }
            // The list is copied because Drop removes clients, and changing a List inside its own
            // foreach throws.
            foreach (InternalClient client in clients.ToArray())
            {
                // Zero means the connection ended; a negative result means nothing is waiting, so
                // the client is polled again next tick.
                double rec = s39Dll._receivemessage(client.id, 0, client.iBufferId);
                if (rec == 0)
                {
                    Drop(client);
                }
                else if (rec > 0)
                {
                    ServerMessage(client);
                }
            }
        }

        /// <summary>
        /// Answers one message from a client, read in the order FormChat writes it.
        /// </summary>
        void ServerMessage(InternalClient client)
        {
            double bufferId = client.iBufferId;
            InternalClient to;
            // Fields must be read in the order FormChat writes them, starting with the int tag.
            switch ((int)s39Dll._readint(bufferId))
            {
                case FormChat.SEND_MESSAGE:
                    StartMessage(FormChat.SEND_MESSAGE);
                    s39Dll._writestring(client.name + ": " + s39Dll._readstring(bufferId), serverBuffer);
                    // The sender is included, so its own line comes back through the server with
                    // its name in front.
                    foreach (InternalClient other in clients)
                    {
                        SendTo(other);
                    }
                    break;
                case FormChat.CLIENT_SET_NAME:
                    client.name = s39Dll._readstring(bufferId);
                    break;
                case FormChat.CLIENT_SEND_FILE_PART:
                    to = Find(s39Dll._readstring(bufferId));
                    // A part for an unknown name is dropped without any reply to the sender.
                    if (to == null)
                        break;
                    StartMessage(FormChat.CLIENT_GET_FILE_PART);
                    // Exactly 10000 bytes are copied, the fixed part size, so the receiver reads
                    // the same layout.
                    for (int i = 0; i < 10000; i++)
                    {
                        s39Dll._writebyte(s39Dll._readbyte(bufferId), serverBuffer);
                    }
                    SendTo(to);
                    break;
                case FormChat.CLIENT_ENDFILE:
                    to = Find(s39Dll._readstring(bufferId));
                    if (to == null)
                        break;
                    StartMessage(FormChat.CLIENT_ENDFILE);
                    s39Dll._writeint(s39Dll._readint(bufferId), serverBuffer);
                    SendTo(to);
                    break;
                case FormChat.ACCEPT_CLIENT:
                    Drop(client);
                    break;
            }
        }

        InternalClient Find(string name)
        {
            return clients.Find(c => c.name == name);
        }

        void StartMessage(int tag)
        {
            s39Dll._clearbuffer(serverBuffer);
            s39Dll._writeint(tag, serverBuffer);
        }

        void SendTo(InternalClient client)
        {
            s39Dll._sendmessage(client.id, "", 0, serverBuffer);
        }

        void Drop(InternalClient client)
        {
            s39Dll._closesock(client.id);
            clients.Remove(client);
        }
    }
}
