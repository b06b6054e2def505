/*
 * Runs a two-player noughts and crosses game in a 500 by 500 Small Basic graphics window, driven
 * by three event handlers that Main registers after init draws the grid and empties the board.
 * Mouse movement runs square_select, which maps the pointer to a two-letter square key kept in the
 * shared field square. A mouse press runs place_cross, which draws the current player's mark on
 * that square, records it in the Played array and calls check_win. check_win strikes through a
 * completed row, column or diagonal, or detects a full board, and then win_message dims the board,
 * shows the result and adds a Restart button. Clicking that button runs restart, which clears the
 * state and redraws the grid. All game state lives in static fields and the Played array, so each
 * handler reads what the others last wrote.
 */
using System;

using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Player to move: 1 for X, 2 for O. place_cross flips it right after drawing a mark, so when
    /// the square is recorded and check_win runs, it already holds the other value. restart leaves
    /// it unchanged.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive turn;
    /// <summary>
    /// Pointer x and y from the last mouse move, used by square_select only to pick a square.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive square_choice_x;
    /// <summary>
    /// Top edge of the 50 by 75 box a mark is drawn in. place_cross chooses it from the square's
    /// first letter: 40, 210 or 370.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive draw_place_y;
    private static Microsoft.SmallBasic.Library.Primitive square_choice_y;
    /// <summary>
    /// Key of the square under the pointer, TL to BR, or "Line". square_select writes it on mouse
    /// move and place_cross reads it on mouse down, so a click acts on wherever the pointer was
    /// last classified.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive square;
    /// <summary>
    /// Left edge of the same box, chosen from the square's last letter: 60, 220 or 390.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive draw_place_x;
    /// <summary>
    /// Set to 1 by check_win when all nine squares are taken and no line was found, and reset to 0
    /// by restart. Before the first draw it is unset, which does not equal 1.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive draw;
    /// <summary>
    /// Name of the dimming rectangle that win_message added most recently. restart hides it by
    /// opacity rather than removing it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive blackout;
    /// <summary>
    /// Name of the Restart button that win_message adds and restart removes.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive newgame;
    /// <summary>
    /// Set to 1 by win_message when a game ends, so that place_cross takes no more clicks.
    /// restart sets it back to 0.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive game_over;
    /// <summary>
    /// Sets up the board, then attaches the handlers, after which all play happens in those
    /// callbacks. init must run first, because it sets turn and fills Played, both of which
    /// place_cross and check_win read.
    /// </summary>
    internal static void Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        //Noughts and crosses 2
        init();
        // Each pointer move reclassifies the pointer into square, and the click handler depends on
        // that value.
        Microsoft.SmallBasic.Library.GraphicsWindow.MouseMove += new Microsoft.SmallBasic.Library.SmallBasicCallback(
            square_select);
        Microsoft.SmallBasic.Library.GraphicsWindow.MouseDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(
            place_cross);
        // Restart is the only control this program adds, so any button click runs restart.
        Microsoft.SmallBasic.Library.Controls.ButtonClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(
            restart);
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    //INIT
    internal static void init()
    {
        // The window is 500 by 500 and the grid lines sit at 170 and 330 on each axis. These are
        // the same limits square_select uses to split the board into thirds.
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(500));
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(500));
        // This 30-wide pen is also used for the X strokes and O ellipses, because place_cross
        // never changes the width.
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(30));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(170)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(330)));
        // X moves first in the first game.
        turn = ((Microsoft.SmallBasic.Library.Primitive)(1));
        // Played maps each square key (row letter T, C or B, then column letter L, C or R) to
        // "None" while the square is empty. place_cross later stores 1 or 2 there.
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
    }

    //SQUARE_SELECT
    internal static void square_select()
    {
        // The cases are tested in order, and each later test relies on the earlier ones having
        // failed. For example, at x 250, y 100, TL fails because x is not below 170, and TC then
        // matches because x is below 330 and y is below 170.
        square_choice_x = Microsoft.SmallBasic.Library.GraphicsWindow.MouseX;
        square_choice_y = Microsoft.SmallBasic.Library.GraphicsWindow.MouseY;
        // A coordinate of exactly 170 falls into the square to its right or below it. A coordinate
        // of exactly 330 on either axis matches no case and ends as "Line".
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(170))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(170))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("TL"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(170))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("TC"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x > ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(170))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("TR"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(170))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("CL"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("CC"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x > ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y < ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("CR"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(170))), (square_choice_y > ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("BL"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x < ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y > ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("BC"));
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((square_choice_x > ((Microsoft.SmallBasic.Library.Primitive)(330))), (square_choice_y > ((Microsoft.SmallBasic.Library.Primitive)(330))))))
        {
            square = ((Microsoft.SmallBasic.Library.Primitive)("BR"));
        }
        else
        {
            // Played has no "Line" entry, so the lookup in place_cross does not equal "None" and a
            // click here does nothing.
            square = ((Microsoft.SmallBasic.Library.Primitive)("Line"));
        }

        // Each mouse-move event holds this handler for 100 ms after classifying the pointer.
        Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
    }

    //PLACE_CROSS
    internal static void place_cross()
    {
        // This guard is the only thing preventing a square from being marked twice, or the board
        // from being played on after a game has ended. A taken square holds 1 or 2, not "None".
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), square) == ((Microsoft.SmallBasic.Library.Primitive)("None"))), (game_over != ((Microsoft.SmallBasic.Library.Primitive)(1))))))
        {
            // The row letter picks the top of the box: T gives 40, C 210 and B 370, each inside
            // its band between the grid lines. "CC" matches here by its first letter and again in
            // the column tests by its last letter, giving the corner (220, 210).
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.StartsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("T")))))
            {
                draw_place_y = ((Microsoft.SmallBasic.Library.Primitive)(40));
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.StartsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("C")))))
            {
                draw_place_y = ((Microsoft.SmallBasic.Library.Primitive)(210));
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.StartsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("B")))))
            {
                draw_place_y = ((Microsoft.SmallBasic.Library.Primitive)(370));
            }
            
            // The column letter picks the left edge: L gives 60, C 220 and R 390.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.EndsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("L")))))
            {
                draw_place_x = ((Microsoft.SmallBasic.Library.Primitive)(60));
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.EndsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("C")))))
            {
                draw_place_x = ((Microsoft.SmallBasic.Library.Primitive)(220));
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.EndsWith(square, ((Microsoft.SmallBasic.Library.Primitive)("R")))))
            {
                draw_place_x = ((Microsoft.SmallBasic.Library.Primitive)(390));
            }
            
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(turn == ((Microsoft.SmallBasic.Library.Primitive)(1))))
            {
                // An X is the two diagonals of a 50 by 75 box. For BR they run from (390, 370) to
                // (440, 445) and from (440, 370) to (390, 445). Both use the current pen, which is
                // white and 30 wide during play.
                Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(draw_place_x, draw_place_y, draw_place_x + ((Microsoft.SmallBasic.Library.Primitive)(50)), draw_place_y + ((Microsoft.SmallBasic.Library.Primitive)(75)));
                Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(draw_place_x + ((Microsoft.SmallBasic.Library.Primitive)(50)), draw_place_y, draw_place_x, draw_place_y + ((Microsoft.SmallBasic.Library.Primitive)(75)));
                // turn flips before the square is recorded, so Played ends up holding 2 for an X
                // and 1 for an O.
                turn = ((Microsoft.SmallBasic.Library.Primitive)(2));
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(turn == ((Microsoft.SmallBasic.Library.Primitive)(2))))
            {
                // An O is an ellipse filling the same 50 by 75 box, drawn with the same pen.
                Microsoft.SmallBasic.Library.GraphicsWindow.DrawEllipse(draw_place_x, draw_place_y, ((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(75)));
                turn = ((Microsoft.SmallBasic.Library.Primitive)(1));
            }

            // This stores the already-flipped turn, and check_win compares every line against that
            // same value, so it finds lines made of the mark just drawn. The square must be
            // recorded before check_win runs, or neither the line tests nor the full-board test
            // would see it.
            Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), square, turn);
            check_win();
        }
    }

    //CHECK_WIN
    internal static void check_win()
    {
        // Tests the eight lines in a fixed order (three rows, three columns, then the two
        // diagonals) and stops at the first match. So only one strike line is drawn, even when a
        // move completes two lines. A match means all three squares hold the current turn value,
        // which names the mark just placed.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR"))) == turn))))
        {
            // Switches to a red, 10-wide pen for the strike line. win_message restores white
            // afterwards but not the width, which stays 10 until restart sets it back to 30.
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            // Row strike lines run at y 75, 250 and 410, and column strike lines at x 85, 245 and
            // 415, near the middle of each band. Each spans from 20 to 480 like the grid lines.
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(75)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(75)));
            // The 100 ms pause comes between drawing the strike line and dimming the board in
            // win_message.
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CL"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CR"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(250)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(250)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(410)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(410)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CL"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(85)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(85)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TC"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BC"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(245)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(245)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CR"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(415)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(415)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            // The diagonals run corner to corner, from 10 to 490 on both axes, slightly beyond the
            // grid's 20 to 480 span.
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(490)), ((Microsoft.SmallBasic.Library.Primitive)(490)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR"))) == turn), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC"))) == turn)), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL"))) == turn))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(490)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(490)));
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(100)));
            win_message();
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TC"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CR"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CL"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BC"))) != ((Microsoft.SmallBasic.Library.Primitive)("None")))), (Microsoft.SmallBasic.Library.Array.GetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL"))) != ((Microsoft.SmallBasic.Library.Primitive)("None"))))))
        {
            // The full-board case is tested last, so a ninth move that completes a line reports a
            // win, not a draw. This is the only place draw is set. No strike line is drawn, so the
            // pen colour stays white.
            draw = ((Microsoft.SmallBasic.Library.Primitive)(1));
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(10));
            win_message();
        }
    }

    //WIN_MESSAGE
    internal static void win_message()
    {
        // draw is tested before turn because after a draw turn still holds 1 or 2 and would
        // otherwise pick a winner's banner.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(draw == ((Microsoft.SmallBasic.Library.Primitive)(1))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
            // A black 500 by 500 shape at opacity 65 covers the board to dim it. Its name replaces
            // any earlier one held in blackout.
            blackout = Microsoft.SmallBasic.Library.Shapes.AddRectangle(((Microsoft.SmallBasic.Library.Primitive)(500)), ((Microsoft.SmallBasic.Library.Primitive)(500)));
            Microsoft.SmallBasic.Library.Shapes.SetOpacity(blackout, ((Microsoft.SmallBasic.Library.Primitive)(65)));
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Lime"));
            Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(60));
            // Each banner is lime text wrapped to a 400-wide box starting at (50, 200). The font
            // is 60 for this longer message, and 95 and 100 for the two win messages.
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(400)), ((Microsoft.SmallBasic.Library.Primitive)("No-one wins!")));
        }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(turn == ((Microsoft.SmallBasic.Library.Primitive)(1))))
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
            blackout = Microsoft.SmallBasic.Library.Shapes.AddRectangle(((Microsoft.SmallBasic.Library.Primitive)(500)), ((Microsoft.SmallBasic.Library.Primitive)(500)));
            Microsoft.SmallBasic.Library.Shapes.SetOpacity(blackout, ((Microsoft.SmallBasic.Library.Primitive)(65)));
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Lime"));
            Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(95));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(400)), ((Microsoft.SmallBasic.Library.Primitive)("O wins!")));
        }
            else
        {
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
            blackout = Microsoft.SmallBasic.Library.Shapes.AddRectangle(((Microsoft.SmallBasic.Library.Primitive)(500)), ((Microsoft.SmallBasic.Library.Primitive)(500)));
            Microsoft.SmallBasic.Library.Shapes.SetOpacity(blackout, ((Microsoft.SmallBasic.Library.Primitive)(65)));
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Lime"));
            Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(100));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(400)), ((Microsoft.SmallBasic.Library.Primitive)("X wins!")));
        }
    
        // Font size and brush are changed from the banner's lime settings before the button is
        // added.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(23));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        // From here on, place_cross ignores every click until restart sets this back to 0.
        game_over = ((Microsoft.SmallBasic.Library.Primitive)(1));
        // The button's top left is at (200, 380) and its size is 100 by 50, so it is centred
        // across the 500-wide window, below the banner.
        newgame = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("Restart")), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(380)));
        Microsoft.SmallBasic.Library.Controls.SetSize(newgame, ((Microsoft.SmallBasic.Library.Primitive)(100)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
        // Restores the white pen that check_win switched to red, ready for the next grid and
        // marks.
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
    }

    //RESTART
    internal static void restart()
    {
        // Empties all nine entries back to "None", then resets draw and game_over. turn is left as
        // it was, so the next game opens with the player after the one who made the final move.
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("TR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("CR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BL")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BC")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        Microsoft.SmallBasic.Library.Array.SetValue(((Microsoft.SmallBasic.Library.Primitive)("Played")), ((Microsoft.SmallBasic.Library.Primitive)("BR")), ((Microsoft.SmallBasic.Library.Primitive)("None")));
        draw = ((Microsoft.SmallBasic.Library.Primitive)(0));
        game_over = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // A black fill over the whole window covers the grid, marks, strike line and banner text,
        // which were all drawn rather than added as shapes. The grid is then redrawn with the
        // 30-wide white pen, as in init.
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(500)), ((Microsoft.SmallBasic.Library.Primitive)(500)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        // Width and height are set again to the same 500 by 500 as in init.
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(500));
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(500));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(30));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(170)));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(330)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(330)));
        // The dimming rectangle is a shape, separate from the drawing that the fill covers, so it
        // is hidden by setting its opacity to 0.
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(blackout, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        // Removes the Restart button, so that win_message can add a fresh one when the next game
        // ends.
        Microsoft.SmallBasic.Library.Controls.Remove(newgame);
    }
}
