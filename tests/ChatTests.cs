using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

/// <summary>
/// Each test hosts a server in one Form1 on its own loopback port and connects two chat windows
/// to it, as the program does when the user clicks "Create server" and "Connect".
/// </summary>
public class ChatTests
{
    static T Control<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    static void WaitFor(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    static Form1 Host(string port)
    {
        Form1 host = new Form1();
        host.Show();
        Control<TextBox>(host, "textBoxPort").Text = port;
        Control<Button>(host, "bCreateServer").PerformClick();
        return host;
    }

    static FormChat Connect(Form1 form)
    {
        Control<Button>(form, "bConnect").PerformClick();
        return Application.OpenForms.OfType<FormChat>().Single(chat => chat.MainForm == form);
    }

    static FormChat Connect(string port)
    {
        Form1 form = new Form1();
        form.Show();
        Control<TextBox>(form, "textBoxPort").Text = port;
        return Connect(form);
    }

    static void Say(FormChat chat, string text)
    {
        Control<TextBox>(chat, "textBox1").Text = text;
        Control<Button>(chat, "bSend").PerformClick();
    }

    static void SetNick(FormChat chat, string nick)
    {
        Control<TextBox>(chat, "textBox2").Text = nick;
        Control<Button>(chat, "button2").PerformClick();
    }

    static string Lines(FormChat chat)
    {
        return Control<RichTextBox>(chat, "richTextBox1").Text;
    }

    static T Field<T>(FormChat chat, string name)
    {
        return (T)typeof(FormChat).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chat);
    }

    static string ReceivedFile(FormChat chat)
    {
        return Field<string>(chat, "file");
    }

    /// <summary>
    /// Sends one file part in the layout FormChat.button1_Click writes, without its file dialog.
    /// </summary>
    static void SendFilePart(FormChat chat, string to, char fill)
    {
        chat.s39Dll._clearbuffer(chat.localBuffer);
        chat.s39Dll._writeint(FormChat.CLIENT_SEND_FILE_PART, chat.localBuffer);
        chat.s39Dll._writestring(to, chat.localBuffer);
        for (int i = 0; i < 10000; i++)
        {
            chat.s39Dll._writebyte(fill, chat.localBuffer);
        }
        chat.s39Dll._sendmessage(chat.server, "", 0, chat.localBuffer);
    }

    [Fact]
    public void NewClientNickShowsNewClient()
    {
        Form1 host = Host("6601");
        FormChat chat = Connect(host);
        WaitFor(() => Control<TextBox>(chat, "textBox2").Text == "new client");
        Assert.Single(host.clients);
    }

    [Fact]
    public void LineReachesBothWindowsWithSenderName()
    {
        Form1 host = Host("6602");
        FormChat alice = Connect(host);
        FormChat bob = Connect("6602");
        WaitFor(() => host.clients.Count == 2);
        Say(bob, "hello");
        WaitFor(() => Lines(alice) == "new client: hello\n" && Lines(bob) == "new client: hello\n");
    }

    [Fact]
    public void NickSetWithOkIsCarriedByLaterLines()
    {
        Form1 host = Host("6603");
        FormChat alice = Connect(host);
        SetNick(alice, "alice");
        Say(alice, "hi");
        WaitFor(() => Lines(alice) == "alice: hi\n");
    }

    [Fact]
    public void FilePartsReachTheNamedClientAlone()
    {
        Form1 host = Host("6604");
        FormChat alice = Connect(host);
        FormChat bob = Connect("6604");
        WaitFor(() => host.clients.Count == 2);
        SetNick(bob, "bob");
        SendFilePart(alice, "nobody", 'x');
        // 20 parts, one a tick, take about 2 s; copying the whole file for each byte took 17 s.
        for (int part = 0; part < 20; part++)
            SendFilePart(alice, "bob", 'b');
        WaitFor(() => ReceivedFile(bob).Length == 200000);
        Assert.Equal(new string('b', 200000), ReceivedFile(bob));
        Assert.Equal("", ReceivedFile(alice));
    }

    /// <summary>
    /// A file of every byte value, not a multiple of a part and ending in a zero byte, sent with
    /// "send file" through both file dialogs, each answered with its preset file name.
    /// </summary>
    [Fact]
    public void FileArrivesByteForByte()
    {
        Form1 host = Host("6606");
        FormChat alice = Connect(host);
        FormChat bob = Connect("6606");
        WaitFor(() => host.clients.Count == 2);
        SetNick(bob, "bob");
        WaitFor(() => host.clients[1].name == "bob");
        byte[] sent = Enumerable.Range(0, 10241).Select(i => (byte)i).ToArray();
        // A folder of its own: Mono's dialog can hang on Open while it makes thumbnails of images.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string from = Path.Combine(folder, "sent"), to = Path.Combine(folder, "received");
        File.WriteAllBytes(from, sent);
        Field<FileDialog>(alice, "openFileDialog1").FileName = from;
        Field<FileDialog>(bob, "saveFileDialog1").FileName = to;
        System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
        answer.Tick += delegate
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                dialog.AcceptButton.PerformClick();
        };
        answer.Start();
        Control<TextBox>(alice, "textBox3").Text = "bob";
        Control<Button>(alice, "button1").PerformClick();
        WaitFor(() => File.Exists(to));
        answer.Stop();
        Assert.Equal(sent, File.ReadAllBytes(to));
    }

    [Fact]
    public void LeavingClientIsDropped()
    {
        Form1 host = Host("6605");
        FormChat alice = Connect(host);
        FormChat bob = Connect("6605");
        FormChat carol = Connect("6605");
        WaitFor(() => host.clients.Count == 3);
        bob.Close();
        WaitFor(() => host.clients.Count == 2);
        // A client whose connection ends without a goodbye is dropped too.
        carol.s39Dll._closesock(carol.server);
        WaitFor(() => host.clients.Count == 1);
        Say(alice, "still here");
        WaitFor(() => Lines(alice) == "new client: still here\n");
    }
}
