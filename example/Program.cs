/*
 * Opens the image named on the command line in a window, turns viewer 1 to a yaw of 45, prints the
 * yaw read back and exits with code 0 after OnAPIReady, 1 after OnAPIFailed, or 2 when a
 * five-second timer fires first. Initialization starts from the form's Load, inside the message
 * loop, and Client signs in once the component is ready. Every outcome ends through End, which
 * closes the form and so ends Application.Run.
 */
using System;
using System.Windows.Forms;
using GlobeSpotterAPI;

// The library's short example: Example.exe USER PASSWORD IMAGE
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        var form = new Form();
        var api = new API(InitType.LOCAL);
        api.gui.Dock = DockStyle.Fill;
        form.Controls.Add(api.gui);
        var client = new Client(api, form, args[0], args[1], args[2]);

        // With no sign-in the API never gets ready: give up after a few seconds.
        var timer = new Timer { Interval = 5000 };
        timer.Tick += (s, e) => client.End("The API did not get ready: no user name or password was sent.", 2);
        timer.Start();

        form.Load += (s, e) => api.Initialize(client);
        Application.Run(form);
        return client.ExitCode;
    }
}

class Client : AbstractAPIClient
{
    private readonly API _api;
    private readonly Form _form;
    private readonly string _user, _password, _image;
    public int ExitCode { get; private set; }

    public Client(API api, Form form, string user, string password, string image)
    {
        _api = api; _form = form; _user = user; _password = password; _image = image;
    }

    public override void OnComponentReady()
    {
        _api.SetAPIKey("your-api-key");
        _api.SetUserNamePassword(_user, _password);
    }

    public override void OnAPIReady()
    {
        _api.OpenImage(_image);
        _api.SetYaw(1, 45);
        End("Yaw of viewer 1: " + _api.GetYaw(1), 0);
    }

    public override void OnAPIFailed()
    {
        End("The API failed to start.", 1);
    }

    public void End(string message, int exitCode)
    {
        Console.WriteLine(message);
        ExitCode = exitCode;
        // Close is queued on the message loop rather than run inside the API callback or timer
        // tick that called End.
        _form.BeginInvoke((Action)_form.Close);
    }
}
