using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

// What the table tests share: the scene built in a fresh world, the game server's events, what the table shows
// and sends; the client dropped when a test is done.
public abstract class TableTest : IDisposable
{
    // The client is the game's one global: later tests of other tables start without it.
    public virtual void Dispose()
    {
        SmartFoxConnection.Destroy();
    }

    // A fresh PlayerPrefs file of that name for this run; its path.
    public static string FreshPrefs(string name)
    {
        string prefs = Path.Combine(Path.GetTempPath(), name + "-" + Environment.ProcessId + ".txt");
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        return prefs;
    }

    // What `run` prints.
    public static string Output(Action run)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }

    // The scene as the host builds it, after its first frame.
    protected static T Open<T>(Func<T> build)
    {
        Engine.Reset();
        T scene = build();
        Engine.Frame();
        return scene;
    }

    protected static void Server(string json)
    {
        SmartFoxServerStandIn.Queue(SmartFoxConnection.Connection, json.Replace('\'', '"'));
        Engine.Frame();
    }

    protected static void Ext(string cmd, string parameters = "{}")
    {
        Server("{'event':'extensionResponse','cmd':'" + cmd + "','params':" + parameters + "}");
    }

    // A countdown's end `seconds` from now (the server's end time is wall-clock milliseconds).
    protected static string EndTime(int seconds)
    {
        return (DateUtils.CurrentTime + seconds * 1000 + 500).ToString();
    }

    // The turn goes to `id`, whose countdown ends in `seconds`.
    protected static void Turn(int id, int seconds = 10)
    {
        Server("{'event':'roomVariablesUpdate','vars':{'r-actorId':" + id + ",'r-ettime':" + EndTime(seconds) + "}}");
        Ext("s-actorRotated");
    }

    // You (user 1) move to position 2 and cid (user 3) to 0: the sit-down reply `c-sd` turns the seats around you.
    protected static void SitDownTurnsTheSeats(string table)
    {
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'position':2}}");
        Server("{'event':'userVariablesUpdate','user':3,'vars':{'position':0}}");
        Assert.Equal("\"cid\"", Shown(table + "/Seat3/Avatar/Name"));
        Ext("c-sd");
        Engine.Run(2);
        Assert.Equal("\"you\"", Shown(table + "/Seat0/Avatar/Name"));
        Assert.Equal("\"cid\"", Shown(table + "/Seat1/Avatar/Name"));
        Assert.Equal("\"bob\"", Shown(table + "/Seat3/Avatar/Name"));
        Assert.Empty(Engine.Errors);
    }

    protected static void Click(string path)
    {
        UICamera.Click(Program.Find(path));
        Engine.Frame();
    }

    protected static string Shown(string path)
    {
        string line = Program.Show().FirstOrDefault(l => l.StartsWith(path + ": "));
        return line == null ? null : line.Substring(path.Length + 2);
    }

    // The sprites shown on the paths that start so: a grid's cards.
    protected static List<string> Sprites(string start)
    {
        return Program.Show().Where(l => l.StartsWith(start)).Select(l => l.Substring(l.IndexOf("sprite ") + 7)).ToList();
    }

    // What the table sends, but the keep-alive pings; or only the requests `cmd`.
    protected static List<string> Sent(string cmd = null)
    {
        return SmartFoxConnection.Connection.Sent.OfType<ExtensionRequest>().Where(r => cmd == null ? r.Cmd != CommonCmdTags.PINGV2 : r.Cmd == cmd)
            .Select(r => r.Cmd + " " + r.Params.GetDump()).ToList();
    }
}
