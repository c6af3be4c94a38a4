using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using torratra.SymezoClass;
using Xunit;

public class CheckerTests : IDisposable
{
    private const String answerFile = "answer.txt";
    private Process server;

    public CheckerTests()
    {
        int port = new Random().Next(20000, 30000);
        server = Process.Start("python3", new[] { "../../../../stubs/update_server.py", port.ToString(), answerFile });
        for (int i = 0; i < 50 && !new TcpClient().ConnectAsync("127.0.0.1", port).ContinueWith(t => t.IsCompletedSuccessfully).Result; i++)
        {
            Thread.Sleep(100);
        }
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
    }

    public void Dispose()
    {
        server.Kill();
    }

    [Fact]
    public void checkUpdateIsFalseOnlyBelowLatestVersion()
    {
        File.WriteAllText(answerFile, "20");
        Assert.False(new Checker().checkUpdate(15));
        Assert.True(new Checker().checkUpdate(20));
    }

    [Fact]
    public void latestVersionAndUrlAreCutFromAnswer()
    {
        File.WriteAllText(answerFile, "20|http://updates.example/app20.zip");
        Checker checker = new Checker();
        Assert.Equal("20", checker.getLatestVersion());
        Assert.Equal("http://updates.example/app20.zip", checker.getLatestUrl());
        File.WriteAllText(answerFile, "20");
        Assert.Null(checker.getLatestUrl());
    }

    [Fact]
    public void checkNetIsFalseOnEmptyAnswer()
    {
        File.WriteAllText(answerFile, "20");
        Checker checker = new Checker();
        Assert.True(checker.checkNet());
        File.WriteAllText(answerFile, "");
        Assert.False(checker.checkNet());
        Assert.Null(checker.getServerMsg());
    }
}
