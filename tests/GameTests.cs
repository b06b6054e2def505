/*
 * Tests run the program as a user would. Each Game starts the entry point on its own thread and
 * waits until the program pauses. The tests then feed pointer moves and presses at square centres.
 * They check what the program left behind: the window's drawings, its "Played" array, the button
 * captions and a rendered snapshot. Dispose restarts a finished game before closing, so the next
 * test starts from a fresh board.
 */
using System.Drawing;
using System.Linq;
using Microsoft.SmallBasic.Library;
using Xunit;

// The Small Basic library's state is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// These are pixel centres of the three columns and rows. Play takes the column first and the
    /// row second, while square names put the row first, so Play(R, C) takes "CR" and Play(L, R)
    /// takes "BL".
    /// </summary>
    private const int L = 85, C = 250, R = 415;

    /// <summary>
    /// ToArgb is compared because Color equality also compares whether a colour is named, and a
    /// colour read back from GetPixel never is.
    /// </summary>
    private static bool IsWhite(Bitmap shown, int x, int y)
    {
        return shown.GetPixel(x, y).ToArgb() == Color.White.ToArgb();
    }

    private static string[] Texts()
    {
        return Game.Drawn.Where(drawing => drawing.Kind == "Text").Select(drawing => drawing.Text).ToArray();
    }

    /// <summary>
    /// A red line is taken as the strike through a completed line. The win test checks that the
    /// strike is red.
    /// </summary>
    private static bool Struck()
    {
        return Game.Drawn.Any(drawing => drawing.Kind == "Line" && drawing.Color.ToArgb() == Color.Red.ToArgb());
    }

    [Fact]
    public void StartOpensABlackWindowWithTheWhiteGrid()
    {
        Game game = new Game();
        using (Bitmap shown = GraphicsWindow.Snapshot())
        {
            Assert.Equal(new Size(500, 500), shown.Size);
            // These pixels lie on the vertical grid lines at x 170 and 330 and on the horizontal
            // ones at y 170 and 330. The square centres checked next stay black.
            Assert.True(IsWhite(shown, 170, 100) && IsWhite(shown, 330, 400));
            Assert.True(IsWhite(shown, 100, 170) && IsWhite(shown, 400, 330));
            Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(L, L).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(R, C).ToArgb());
        }
        // There is no using block here, because a game with no moves needs no restart. Close tells
        // whether Main returned within ten seconds.
        Assert.True(game.Close());
    }

    [Fact]
    public void ClicksMarkTheHoveredSquareInTurnAndSkipTakenSquaresAndLines()
    {
        using (new Game())
        {
            // X's squares hold 2 and O's hold 1: place_cross stores the turn after flipping it.
            Game.Play(L, L);
            Assert.Equal("2", Game.Played("TL"));
            using (Bitmap shown = GraphicsWindow.Snapshot())
            {
                // Once X is placed at TL, this pixel 8 above the centre turns white. The restart
                // test checks that it stops being white.
                Assert.True(IsWhite(shown, 85, 77));
            }
            Game.Play(C, C);
            Assert.Equal("1", Game.Played("CC"));

            int drawn = Game.Drawn.Length;
            Game.Play(L, L);
            Game.Play(330, 100);
            // Clicking the taken TL, or the grid line at x 330, adds no drawing and changes no
            // square.
            Assert.Equal(drawn, Game.Drawn.Length);
            Assert.Equal("2", Game.Played("TL"));

            // Still X's turn; (400, 165) lies above the 170 boundary of the top row.
            Game.Play(400, 165);
            Assert.Equal("2", Game.Played("TR"));
            // A square never played reads "None" in the program's array.
            Assert.Equal("None", Game.Played("CR"));
        }
    }

    [Fact]
    public void ALineIsStruckAndItsPlayerWins()
    {
        using (new Game())
        {
            Game.Play(L, L);
            Game.Play(L, C);
            Game.Play(C, L);
            Game.Play(C, C);
            Assert.False(Struck());
            // X now holds TL, TC and TR, the top row, while O holds CL and CC.
            Game.Play(R, L);

            // The last three drawings are the red strike, a filled overlay at opacity 65 and the
            // result text.
            Drawing[] end = Game.Drawn.Skip(Game.Drawn.Length - 3).ToArray();
            Assert.Equal(Color.Red.ToArgb(), end[0].Color.ToArgb());
            Assert.Equal(new[] { "Fill", "Text" }, end.Skip(1).Select(drawing => drawing.Kind));
            Assert.Equal(65, end[1].Opacity);
            Assert.Equal("X wins!", end[2].Text);
            Assert.Equal(new[] { "Restart" }, Game.Buttons);

            // The ended game takes no more clicks: not on a taken square, nor on CR, which would
            // complete O's middle row.
            Game.Play(L, L);
            Game.Play(R, C);
            Assert.Equal("None", Game.Played("CR"));
            Assert.Equal(new[] { "X wins!" }, Texts());
            Assert.Equal(new[] { "Restart" }, Game.Buttons);
        }
        // The second, fourth and sixth clicks (TR, CC, BL) form the rising diagonal, and the
        // result names O.
        using (new Game())
        {
            Game.Play(L, L);
            Game.Play(R, L);
            Game.Play(C, L);
            Game.Play(C, C);
            Game.Play(R, C);
            Game.Play(L, R);
            Assert.True(Struck());
            Assert.Equal(new[] { "O wins!" }, Texts());
        }
    }

    private static void PlayToADraw()
    {
        // X takes TL, TR, CL, BC and BR, and O takes TC, CC, CR and BL. Neither gets a line, so
        // the ninth move fills the board.
        int[][] moves = { new[] { L, L }, new[] { C, L }, new[] { R, L }, new[] { C, C }, new[] { L, C },
            new[] { R, C }, new[] { C, R }, new[] { L, R }, new[] { R, R } };
        foreach (int[] move in moves)
        {
            Game.Play(move[0], move[1]);
        }
    }

    [Fact]
    public void AFullBoardWithNoLineIsADraw()
    {
        using (new Game())
        {
            PlayToADraw();
            Assert.False(Struck());
            Assert.Equal(new[] { "No-one wins!" }, Texts());
            Assert.Equal(new[] { "Restart" }, Game.Buttons);
        }
    }

    [Fact]
    public void RestartClearsTheBoardForANewGame()
    {
        using (new Game())
        {
            PlayToADraw();
            Game.ClickRestart();

            string[] squares = { "TL", "TC", "TR", "CL", "CC", "CR", "BL", "BC", "BR" };
            Assert.All(squares, square => Assert.Equal("None", Game.Played(square)));
            Assert.Empty(Game.Buttons);
            // After a restart, only one drawing has a name: the shape made by AddRectangle. It
            // ends at opacity 0.
            Assert.Equal(0, Game.Drawn.Single(drawing => drawing.Name != null).Opacity);
            using (Bitmap shown = GraphicsWindow.Snapshot())
            {
                // The old mark no longer shows at (85, 77), while the grid line at x 170 still
                // does.
                Assert.False(IsWhite(shown, 85, 77));
                Assert.True(IsWhite(shown, 170, 100));
            }

            // X moved last, so O opens the new game.
            Game.Play(L, L);
            Game.Play(L, C);
            Game.Play(C, L);
            Game.Play(C, C);
            Game.Play(R, L);
            // O takes TL, TC and TR for the top row, and X takes CL and CC.
            Assert.Equal("O wins!", Texts().Last());
        }
    }
}
