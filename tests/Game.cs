using System;
using System.Linq;
using System.Threading;
using Microsoft.SmallBasic.Library;
using Xunit;

/// <summary>The program run from its entry point, as the start command runs it, fed a pointer's events.</summary>
internal sealed class Game : IDisposable
{
    private readonly Thread main = new Thread(_SmallBasicProgram.Main);

    internal Game()
    {
        Window previous = GraphicsWindow.Window;
        main.Start();
        Assert.True(SpinWait.SpinUntil(
            () => GraphicsWindow.Window != previous && GraphicsWindow.Window.Paused.WaitOne(0), 10000));
    }

    internal static Drawing[] Drawn
    {
        get { return GraphicsWindow.Window.Drawings.ToArray(); }
    }

    internal static string[] Buttons
    {
        get { return GraphicsWindow.Window.Buttons.Values.Select(button => button.Text).ToArray(); }
    }

    internal static string Played(string square)
    {
        return Microsoft.SmallBasic.Library.Array.GetValue("Played", square).ToString();
    }

    /// <summary>Moves the pointer to the point and clicks there.</summary>
    internal static void Play(int x, int y)
    {
        GraphicsWindow.MovePointer(x, y).Wait();
        GraphicsWindow.PressPointer(x, y).Wait();
    }

    internal static void ClickRestart()
    {
        Assert.Equal(new[] { "Restart" }, Buttons);
        Controls.Click().Wait();
    }

    /// <summary>Closes the window and tells whether the entry point returned.</summary>
    internal bool Close()
    {
        GraphicsWindow.Close();
        return main.Join(10000);
    }

    /// <summary>
    /// A finished game is restarted first: the program's draw and game_over flags outlive its
    /// window, and only restart clears them.
    /// </summary>
    public void Dispose()
    {
        if (Buttons.Length > 0)
        {
            ClickRestart();
        }
        Close();
    }
}
