/*
 * Runs the example program with console output captured and checks its printed trace: four
 * addNotifyAt calls, mouse events in the order 10, 12, 11, and the chat window opening and
 * closing.
 */
using System.IO;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExampleRunsTheScene()
    {
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            Program.Main(new string[0]);
        }
        finally
        {
            // Restoring the console in finally keeps a throwing Main from leaving the capture in
            // place for later tests.
            System.Console.SetOut(console);
        }

        string text = output.ToString();
        Assert.Equal(4, text.Split("addNotifyAt(").Length - 1);
        // Carriage returns are removed so the expected newlines match on any platform.
        Assert.Contains("mouse event 10\nmouse event 12\nmouse event 11\n", text.Replace("\r", ""));
        Assert.Contains("opened 聊天", text);
        Assert.Contains("submenus: 综合 世界 帮会 私聊", text);
        Assert.Contains("closed; window open: False", text);
        Assert.Contains("setNotifyEnabled(True)", text);
        Assert.Contains("addNotifyAfter(", text);
    }
}
