/*
 * Draws the tester's screens with GDI+ onto the shared graphicsObj, and builds the tables of
 * horizontal wire columns used when wiring results are drawn. Setup_wire_positions fills seven
 * position arrays from Pair_order and Voice_mode, so it has to run again after either flag changes
 * for the arrays to match the current mode; display_splits here reads one of them, Rposx. Each
 * Init_* method paints one screen's fixed frame: a header rule at Y+37, an icon or labels in the
 * body, and a 320 by 24 footer bar divided at X+80, X+160 and X+240 into four cells. The Display_*
 * methods and display_splits then draw results over that frame at offsets from the fields X and Y,
 * with text taken from arrays indexed by Language. Only Display_Warning clears anything first,
 * through clear_middle_screen; everything else draws over what is already on the surface.
 */
using System.Windows.Forms;
using CyUSB;
using System.IO.Ports;
using System.Media;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Drawing.Imaging;
using System.Drawing.Printing;




namespace CableTester
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Chooses one of three layouts: Pair_order is tested first, then Voice_mode. In every
        /// layout entry 0 is 0. Within one layout, the arrays that share a scale hold the same set
        /// of columns, only in a different index order. Tposx and Twposx get entries 0 to 8 only.
        /// The other five arrays get entries 0 to 9.
        /// </summary>
        private void Setup_wire_positions()
        {
            // In the pair-order layout, Rposx runs wire 1,2,3,6,4,5,7,8
            // (42,57,77,92,112,127,147,162). Wires within a pair are 15 apart and pairs are 20
            // apart, so wire 6 sits beside wire 3.
            if (Pair_order == true)
            {
                // posx uses the same columns as Rposx with each pair's two wires exchanged. For
                // example posx[1]=57=Rposx[2] and posx[2]=42=Rposx[1], and posx[3]=92 is the
                // column Rposx gives wire 6.
                posx[0] = 0;
                posx[1] = 57;
                posx[2] = 42;
                posx[3] = 92;
                posx[4] = 127;
                posx[5] = 112;
                posx[6] = 77;
                posx[7] = 162;
                posx[8] = 147;
                posx[9] = 182;

                Rposx[0] = 0;
                Rposx[1] = 42;
                Rposx[2] = 57;
                Rposx[3] = 77;
                Rposx[4] = 112;
                Rposx[5] = 127;
                Rposx[6] = 92;
                Rposx[7] = 147;
                Rposx[8] = 162;
                Rposx[9] = 182;

                // Same 1,2,3,6,4,5,7,8 order on a narrower scale starting at 10. Wire 6 at 60
                // falls between wire 3 at 45 and wire 4 at 80, with 20-unit gaps between pairs.
                Bposx[0] = 0;
                Bposx[1] = 10;
                Bposx[2] = 25;
                Bposx[3] = 45;
                Bposx[4] = 80;
                Bposx[5] = 95;
                Bposx[6] = 60;
                Bposx[7] = 115;
                Bposx[8] = 130;
                Bposx[9] = 150;

                // This is the only place where Voice_mode changes a pair-order array. When it is
                // set, entries 1, 8 and 9 become 0 and entry 7 takes 25, the value entry 2 has
                // otherwise.
                if (Voice_mode == true)
                {
                    Sposx[0] = 0;
                    Sposx[1] = 0;
                    Sposx[2] = 10;
                    Sposx[3] = 45;
                    Sposx[4] = 80;
                    Sposx[5] = 95;
                    Sposx[6] = 60;
                    Sposx[7] = 25;
                    Sposx[8] = 0;
                    Sposx[9] = 0;
                }
                else
                {
                    // Without voice mode, Sposx is identical to Bposx at every index.
                    Sposx[0] = 0;
                    Sposx[1] = 10;
                    Sposx[2] = 25;
                    Sposx[3] = 45;
                    Sposx[4] = 80;
                    Sposx[5] = 95;
                    Sposx[6] = 60;
                    Sposx[7] = 115;
                    Sposx[8] = 130;
                    Sposx[9] = 150;
                }
                // Mposx is Bposx plus 25 at every index; for example wire 6 is at 85 against
                // Bposx's 60.
                Mposx[0] = 0;
                Mposx[1] = 35;
                Mposx[2] = 50;
                Mposx[3] = 70;
                Mposx[4] = 105;
                Mposx[5] = 120;
                Mposx[6] = 85;
                Mposx[7] = 140;
                Mposx[8] = 155;
                Mposx[9] = 175;

                // Wires are 30 apart from 80 in the order 1,2,3,6,4,5,7,8. Init_tone_screen draws
                // the pin digits at exactly these values minus 3, for example "6" at X+167 for
                // 170.
                Tposx[0] = 0;
                Tposx[1] = 80;
                Tposx[2] = 110;
                Tposx[3] = 140;
                Tposx[4] = 200;
                Tposx[5] = 230;
                Tposx[6] = 170;
                Tposx[7] = 260;
                Tposx[8] = 290;

                // Twposx is Tposx plus 10 at every index. Its values 90 to 300 are the x offsets
                // of the wire strokes Init_tone_screen draws.
                Twposx[0] = 0;
                Twposx[1] = 90;
                Twposx[2] = 120;
                Twposx[3] = 150;
                Twposx[4] = 210;
                Twposx[5] = 240;
                Twposx[6] = 180;
                Twposx[7] = 270;
                Twposx[8] = 300;
            }

            else if (Voice_mode == true)
            {

                // This branch runs only when Pair_order is false and Voice_mode is true. It sets
                // five arrays and leaves Tposx and Twposx holding their earlier values. posx here
                // equals the plain layout's posx.
                posx[0] = 0;
                posx[1] = 57;
                posx[2] = 42;
                posx[3] = 87;
                posx[4] = 72;
                posx[5] = 117;
                posx[6] = 102;
                posx[7] = 147;
                posx[8] = 132;
                posx[9] = 162;

                // Columns are 15 apart from 42 in the order 1,3,4,5,6,2,7,8. Wire 2 moves to 117,
                // between wire 6 at 102 and wire 7 at 132.
                Rposx[0] = 0;
                Rposx[1] = 42;
                Rposx[2] = 117;
                Rposx[3] = 57;
                Rposx[4] = 72;
                Rposx[5] = 87;
                Rposx[6] = 102;
                Rposx[7] = 132;
                Rposx[8] = 147;
                Rposx[9] = 162;

                // Bposx uses the same reordering from 10 in steps of 15, so wire 2 lands at 85.
                Bposx[0] = 0;
                Bposx[1] = 10;
                Bposx[2] = 85;
                Bposx[3] = 25;
                Bposx[4] = 40;
                Bposx[5] = 55;
                Bposx[6] = 70;
                Bposx[7] = 100;
                Bposx[8] = 115;
                Bposx[9] = 130;

                // Entry k holds what the plain Sposx has at k-1. For example entry 2 is 10 and
                // entry 9 is 115; entries 0 and 1 are both 0.
                Sposx[0] = 0;
                Sposx[1] = 0;
                Sposx[2] = 10;
                Sposx[3] = 25;
                Sposx[4] = 40;
                Sposx[5] = 55;
                Sposx[6] = 70;
                Sposx[7] = 85;
                Sposx[8] = 100;
                Sposx[9] = 115;

                // Mposx is again Bposx plus 25 at each index; for example wire 2 is at 110 against
                // 85.
                Mposx[0] = 0;
                Mposx[1] = 35;
                Mposx[2] = 110;
                Mposx[3] = 50;
                Mposx[4] = 65;
                Mposx[5] = 80;
                Mposx[6] = 95;
                Mposx[7] = 125;
                Mposx[8] = 140;
                Mposx[9] = 155;
            }

            else
            {

                // In the plain layout, Rposx, Bposx, Sposx and Mposx step by 15 and Tposx and
                // Twposx by 30, all in wire order. posx still swaps each adjacent index pair, for
                // example posx[3]=87 and posx[4]=72.
                posx[0] = 0;
                posx[1] = 57;
                posx[2] = 42;
                posx[3] = 87;
                posx[4] = 72;
                posx[5] = 117;
                posx[6] = 102;
                posx[7] = 147;
                posx[8] = 132;
                posx[9] = 162;

                Rposx[0] = 0;
                Rposx[1] = 42;
                Rposx[2] = 57;
                Rposx[3] = 72;
                Rposx[4] = 87;
                Rposx[5] = 102;
                Rposx[6] = 117;
                Rposx[7] = 132;
                Rposx[8] = 147;
                Rposx[9] = 162;

                Bposx[0] = 0;
                Bposx[1] = 10;
                Bposx[2] = 25;
                Bposx[3] = 40;
                Bposx[4] = 55;
                Bposx[5] = 70;
                Bposx[6] = 85;
                Bposx[7] = 100;
                Bposx[8] = 115;
                Bposx[9] = 130;

                Sposx[0] = 0;
                Sposx[1] = 10;
                Sposx[2] = 25;
                Sposx[3] = 40;
                Sposx[4] = 55;
                Sposx[5] = 70;
                Sposx[6] = 85;
                Sposx[7] = 100;
                Sposx[8] = 115;
                Sposx[9] = 130;

                Mposx[0] = 0;
                Mposx[1] = 35;
                Mposx[2] = 50;
                Mposx[3] = 65;
                Mposx[4] = 80;
                Mposx[5] = 95;
                Mposx[6] = 110;
                Mposx[7] = 125;
                Mposx[8] = 140;
                Mposx[9] = 155;

                Tposx[0] = 0;
                Tposx[1] = 80;
                Tposx[2] = 110;
                Tposx[3] = 140;
                Tposx[4] = 170;
                Tposx[5] = 200;
                Tposx[6] = 230;
                Tposx[7] = 260;
                Tposx[8] = 290;

                Twposx[0] = 0;
                Twposx[1] = 90;
                Twposx[2] = 120;
                Twposx[3] = 150;
                Twposx[4] = 180;
                Twposx[5] = 210;
                Twposx[6] = 240;
                Twposx[7] = 270;
                Twposx[8] = 300;
            }
        }


        /// <summary>
        /// Paints the coax frame: icon, rules at Y+37 and Y+134, the Coax row label and the VOP
        /// figure. It draws over whatever is already on the surface.
        /// </summary>
        private void Init_coax_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(CoaxBlack, CoaxBlackRectangle);

            graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(CoaxMedium, CoaxMediumRectangle);
            graphicsObj.DrawString("Coax", myFont, myBrushOrange, (X + 5), (Y + 136));
            // Coax_NVP is a fraction shown as a percent with one decimal, so 0.835 prints as the
            // VOP label followed by 83.5 %. Placeholder {1}, the label, comes first in the text.
            DisplayString1 = string.Format("{1} {0:f1} %", 100*Coax_NVP , VOP[Language]);
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X +215), (Y + 111));

            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);
            // In the footer, the second cell shows the phone icon on this screen. The cable screen
            // shows the coax icon there and the voice screen the RJ45 icon.
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            graphicsObj.DrawImageUnscaled(PhoneWhite, (X + 100), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(Loopwhite, (X + 188), (Y + 220));
            graphicsObj.DrawImageUnscaled(SaveYellow, (X + 270), (Y + 220));
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            // On this screen the PoE text sits in the first footer cell, beside the network icon
            // at X+10.
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 35, Y + 219);
        }

        /// <summary>
        /// An ID of 0 draws an empty string, so nothing new appears, and nothing earlier at that
        /// spot is erased. Any other byte value, 1 to 255, prints as for example "ID- 7" at (X+180,
        /// Y+90), below the pass/fail text. The parameter hides the member of the same name that
        /// Display_Good reads.
        /// </summary>
        private void Display_id(byte ID_found)
        {
            if (ID_found == 0)
            {
                DisplayString1 = string.Format("");
            }
            else
            {
                DisplayString1 = string.Format("ID- {0}", ID_found);
            }
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 180, Y + 90);
        }
        /// <summary>
        /// Only the SHORT1 bit of pair_short is tested. When it is set, a short red stroke is drawn
        /// in the coax picture and the Short label goes at the right end of the Y+136 row. When it
        /// is clear, the method draws and removes nothing.
        /// </summary>
        void display_coax_short()
        {
            if ((pair_short & SHORT1) != 0)
            {
                graphicsObj.DrawLine(myPenRed, (X + 96), (Y + 59), (X + 100), (Y + 62));
                graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 136);
            }
           
        }

        /// <summary>
        /// FAIL text goes at (X+180, Y+70), the same spot Display_Good uses for PASS or Xover, so
        /// the two overlap if both are drawn without clearing.
        /// </summary>
        private void Display_Bad()
        {
            graphicsObj.DrawImageUnscaledAndClipped(Xmark, FailRectangle);
            graphicsObj.DrawString(FAIL[Language], myFont, myBrushRed, X + 180, Y + 70);
        }

        /// <summary>
        /// Clears the middle area before drawing, so the warning replaces any results there. The
        /// heading is a literal English string, not taken from a language array.
        /// </summary>
        private void Display_Warning()
        {
            clear_middle_screen();
            graphicsObj.DrawImageUnscaledAndClipped(Warning, WarningRectangle);
            graphicsObj.DrawString("Voltage Detected", myFont, myBrushRed, X + 90, Y + 9);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. A green check therefore needs either a non-coax test
        /// with remote_found set, or a coax test with a non-zero ID_found. For example, coax_mode
        /// true with ID_found 0 gets the orange check and orange PASS even if remote_found is set.
        /// </summary>
        private void Display_Good()
        {
            if (!coax_mode && remote_found || coax_mode && ID_found != 0)
            {
                graphicsObj.DrawImageUnscaledAndClipped(checkmark, PassRectangle);
                // Crossover swaps the PASS word for the literal "Xover" but keeps the green check
                // and green text.
                if (crossover == true)
                {
                    graphicsObj.DrawString("Xover", myFont, myBrushDarkGreen, X + 180, Y + 70);
                }
                else
                    graphicsObj.DrawString(PASS[Language], myFont, myBrushDarkGreen, X + 180, Y + 70);
            }
            else
            {
                graphicsObj.DrawImageUnscaledAndClipped(checkmarkorange, PassRectangle);
                graphicsObj.DrawString(PASS[Language], myFont, myBrushOrange, X + 180, Y + 70);
            }
        }

        /// <summary>
        /// Voice frame with three pair rows 20 units apart from Y+136, below the Y+134 rule. When
        /// Voice_mode is set, display_splits writes its Split labels on these same three rows.
        /// </summary>
        private void Init_Voice_screen()
        {
            graphicsObj.DrawImageUnscaledAndClipped(PhoneBlack, PhoneBlackRectangle);
            // dibuja la division de los indicadores

            graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawString(Pair_1_6[Language], myFont, myBrushDarkGreen, X + 5, Y + 136);
            graphicsObj.DrawString(Pair_2_5[Language], myFont, myBrushOrange, X + 5, Y + 156);
            graphicsObj.DrawString(Pair_3_4[Language], myFont, myBrushDarkBlue, X + 5, Y + 176);

            // This screen shows RJ45_NVP, in the same label-then-percent layout as the coax
            // screen.
            DisplayString1 = string.Format("{1} {0:f1} %", 100*RJ45_NVP , VOP[Language]);
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 215), (Y + 111));
     



            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            // The second footer cell shows the RJ45 icon at X+110.
            graphicsObj.DrawImageUnscaled(RJ45white, (X + 110), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(Loopwhite, (X + 188), (Y + 220));
            graphicsObj.DrawImageUnscaled(SaveYellow, (X + 270), (Y + 220));
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 35, Y + 219);

        }

        /// <summary>
        /// The home frame has only the Y+37 rule and no Y+134 rule. The 91 by 136 outline at (X+5,
        /// Y+45) is drawn with myPen3.
        /// </summary>
        private void Init_home_screen()
        {
            // dibujamos fondos de los botones.
            graphicsObj.DrawImageUnscaledAndClipped(HomeBlack, HomeBlackRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(CableTestPlainbackgroundantialising,
                CableTestPlainbackgroundantialisingRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Networkplainbackground, NetworkplainbackgroundRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(TonePlainBackground, TonePlainBackgroundRectangle);

            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(carriagereturn, carriagereturnRectangle);

            graphicsObj.DrawRectangle(myPen3, X+5, Y+45, 91, 136);

            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            graphicsObj.DrawImageUnscaled(CableTestWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 90), (Y + 220));
            graphicsObj.DrawImageUnscaled(ToneWhite, (X + 188), (Y + 220));
            graphicsObj.DrawImageUnscaled(SetupWhite, (X + 270), (Y + 220));
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            // PoE text goes in the second footer cell here, next to the network icon at X+90, not
            // in the first cell as on the test screens.
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 115, Y + 219);
        }

        /// <summary>
        /// First setup page. Labels are in a column at X+130 and values at X+210, one row every 20
        /// units from Y+50 to Y+190.
        /// </summary>
        private void Init_setup_screen()
        {
            graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle1);
            graphicsObj.DrawString(Option[Language], myFont, myBrushDarkBlue, X + 10, Y + 120);
            graphicsObj.DrawString(select[Language], myFont, myBrushDarkBlue, X + 10, Y + 140);

            graphicsObj.DrawString(Change[Language], myFont, myBrushDarkBlue, X + 5, Y + 195);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);

            // Footer cells hold text for defaults, Calibrate and Files; only the save cell uses an
            // icon.
            graphicsObj.DrawString(defaults[Language], myFont, myBrushWhite, X + 5, Y + 219);
            graphicsObj.DrawImageUnscaled(SaveYellow, (X + 113), (Y + 220));
            graphicsObj.DrawString(Calibrate[Language], myFont, myBrushWhite, X + 163, Y + 219);
            graphicsObj.DrawString(Files[Language], myFont, myBrushWhite, X + 260, Y + 219);
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);
            
            graphicsObj.DrawString(VOP[Language], myFont, myBrushBlack, (X + 130), (Y + 50));
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle1);
            graphicsObj.DrawString(VOP[Language], myFont, myBrushBlack, (X + 130), (Y + 70));
            graphicsObj.DrawImageUnscaledAndClipped(CoaxBlackSmall, CoaxBlackSmallRectangle);
            graphicsObj.DrawString("T568A/B", myFont, myBrushBlack, (X + 130), (Y + 90));

            graphicsObj.DrawString(Pair_Pin[Language], myFont, myBrushBlack, (X + 130), (Y + 110));
            graphicsObj.DrawImageUnscaledAndClipped(Ruler, RulerRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Power, PowerRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(LightBulb, LightBulbRectangle);
            graphicsObj.DrawString(Language_Message[Language], myFont, myBrushBlack, (X + 130), (Y + 190));
            // These value strings are literals. RJ45_NVP, Coax_NVP and Wire_Type are not read
            // here, so this page draws the same figures whatever the current settings are.
            graphicsObj.DrawString("= 68.0 %", myFont, myBrushBlack, (X + 210), (Y + 50));
            graphicsObj.DrawString("= 83.5 %", myFont, myBrushBlack, (X + 210), (Y + 70));
            graphicsObj.DrawString("= T568B", myFont, myBrushBlack, (X + 210), (Y + 90));
            graphicsObj.DrawString(Pair_Order_Message[Language], myFont, myBrushBlack, (X + 210), (Y + 110));
            graphicsObj.DrawString(Feet[Language], myFont, myBrushBlack, (X + 210), (Y + 130));
            graphicsObj.DrawString("= 10.0 Min", myFont, myBrushBlack, (X + 210), (Y + 150));
            graphicsObj.DrawString("= 02.5 Min", myFont, myBrushBlack, (X + 210), (Y + 170));
            graphicsObj.DrawString(Language_select[Language],myFont, myBrushBlack, (X + 210), (Y + 190));

        }

        /// <summary>
        /// Second setup page. Header, prompts and footer are drawn exactly as on the first page;
        /// only the body differs, with two rows at Y+50 and Y+70 whose values are literal text.
        /// </summary>
        private void Init_setup_screen1()
        {
            graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle1);
            graphicsObj.DrawString(Option[Language], myFont, myBrushDarkBlue, X + 10, Y + 120);
            graphicsObj.DrawString(select[Language], myFont, myBrushDarkBlue, X + 10, Y + 140);

            graphicsObj.DrawString(Change[Language], myFont, myBrushDarkBlue, X + 5, Y + 195);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);

            graphicsObj.DrawString(defaults[Language], myFont, myBrushWhite, X + 5, Y + 219);
            graphicsObj.DrawImageUnscaled(SaveYellow, (X + 113), (Y + 220));
            graphicsObj.DrawString(Calibrate[Language], myFont, myBrushWhite, X + 163, Y + 219);
            graphicsObj.DrawString(Files[Language], myFont, myBrushWhite, X + 260, Y + 219);
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(ToneBlack, ToneBlackRectangle);
            graphicsObj.DrawString("PoE Test", myFont, myBrushBlack, (X + 130), (Y + 70));
            graphicsObj.DrawString("= 15.0 Min", myFont, myBrushBlack, (X + 210), (Y + 50));
            graphicsObj.DrawString("= On", myFont, myBrushBlack, (X + 210), (Y + 70));

        }

        /// <summary>
        /// Tone frame with a fixed T568B label and a pin strip. Digits 1 to 8 sit at Y+170 above
        /// coloured strokes from Y+140 to Y+170, spaced 30 apart from X+90 in the pin order
        /// 1,2,3,6,4,5,7,8 used by the pair-order Tposx and Twposx.
        /// </summary>
        private void Init_tone_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(ToneBlack, ToneBlackRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawString("T568B", myFont, myBrushBlack, X + 60, Y + 9);

            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle2);
            graphicsObj.DrawString("Tone 1", myFont, myBrushBlack, X + 40, Y + 50);

           
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            graphicsObj.DrawImageUnscaled(CableTestWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 90), (Y + 220));
            // Only three footer cells get content; the cell right of X+240 keeps just the footer
            // colour.
            graphicsObj.DrawImageUnscaled(CoaxWhite, (X + 183), (Y + 220));
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 115, Y + 219);
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            // Each digit sits 13 units left of its stroke, for example "1" at X+77 for the stroke
            // at X+90.
            graphicsObj.DrawString("1", myFont1, myBrushBlack, X + 77, Y + 170);
            graphicsObj.DrawString("2", myFont1, myBrushBlack, X + 107, Y + 170);
            graphicsObj.DrawString("3", myFont1, myBrushBlack, X + 137, Y + 170);
            graphicsObj.DrawString("4", myFont1, myBrushBlack, X + 197, Y + 170);
            graphicsObj.DrawString("5", myFont1, myBrushBlack, X + 227, Y + 170);
            graphicsObj.DrawString("6", myFont1, myBrushBlack, X + 167, Y + 170);
            graphicsObj.DrawString("7", myFont1, myBrushBlack, X + 257, Y + 170);
            graphicsObj.DrawString("8", myFont1, myBrushBlack, X + 287, Y + 170);
            // Where a white pen follows a coloured one on the same line, the white is drawn on
            // top, and how much colour shows depends on the two pens' widths. Pins 1, 3, 5 and 7
            // get colour plus white; pins 2, 6, 4 and 8 a single colour.
            graphicsObj.DrawLine(myPenOrange, X + 90, (Y + 140), X + 90, (Y + 170));
            graphicsObj.DrawLine(myPenWhite, X + 90, (Y + 140), X + 90, (Y + 170));
            graphicsObj.DrawLine(myPenOrange, X + 120, (Y + 140), X + 120, (Y + 170));
            graphicsObj.DrawLine(myPenDarkGreen, X + 150, (Y + 140), X + 150, (Y + 170));
            graphicsObj.DrawLine(myPenWhite, X + 150, (Y + 140), X + 150, (Y + 170));
            graphicsObj.DrawLine(myPenDarkGreen, X + 180, (Y + 140), X + 180, (Y + 170));
            graphicsObj.DrawLine(myPenDarkBlue, X + 210, (Y + 140), X + 210, (Y + 170));
            graphicsObj.DrawLine(myPenDarkBlue, X + 240, (Y + 140), X + 240, (Y + 170));
            graphicsObj.DrawLine(myPenWhite, X + 240, (Y + 140), X + 240, (Y + 170));
            graphicsObj.DrawLine(myPenBrown, X + 270, (Y + 140), X + 270, (Y + 170));
            graphicsObj.DrawLine(myPenWhite, X + 270, (Y + 140), X + 270, (Y + 170));
            graphicsObj.DrawLine(myPenBrown, X + 300, (Y + 140), X + 300, (Y + 170));
            graphicsObj.DrawImageUnscaledAndClipped(AudioWave, AudioWaveRectangle);


        }
        /// <summary>
        /// Blink frame. The rate value is the literal "1.0 Hz". Only the first two footer cells get
        /// content: the test icon, then the network icon with PoE text.
        /// </summary>
        private void Init_blink_screen()

        {
            graphicsObj.DrawImageUnscaledAndClipped(LinkBlink, LinkBlinkRectangle);

            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle3);
            graphicsObj.DrawString(Blink_rate[Language], myFont, myBrushBlack, X + 160, Y + 190);
            graphicsObj.DrawString("1.0 Hz", myFont, myBrushBlack, X + 240, Y + 190);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            graphicsObj.DrawImageUnscaled(CableTestWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 90), (Y + 220));
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 115, Y + 219);
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            graphicsObj.DrawImageUnscaledAndClipped(LinkLED, LinkLEDRectangle);
        }

        /// <summary>
        /// Both the standard label and the pair colours follow Wire_Type. True gives T568B with
        /// pair 1-2 orange and 3-6 green; false gives T568A with those two colours swapped. Pairs
        /// 4-5 (blue) and 7-8 (brown) are the same either way.
        /// </summary>
        private void Init_cable_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle);
            // dibuja la division de los indicadores

            graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            if (Wire_Type == true)
                graphicsObj.DrawString("T568B", myFont, myBrushBlack, X + 30, Y + 9);
            else
                graphicsObj.DrawString("T568A", myFont, myBrushBlack, X + 30, Y + 9);
            if (Wire_Type == true)
            {
                graphicsObj.DrawString(Pair_1_2[Language], myFont, myBrushOrange, X + 5, Y + 136);
                graphicsObj.DrawString(Pair_3_6[Language], myFont, myBrushDarkGreen, X + 5, Y + 156);
            }
            else
            {
                graphicsObj.DrawString(Pair_1_2[Language], myFont, myBrushDarkGreen, X + 5, Y + 136);
                graphicsObj.DrawString(Pair_3_6[Language], myFont, myBrushOrange, X + 5, Y + 156);
            }
            graphicsObj.DrawString(Pair_4_5[Language], myFont, myBrushDarkBlue, X + 5, Y + 176);
            graphicsObj.DrawString(Pair_7_8[Language], myFont, myBrushBrown, X + 5, Y + 196);

            // Arguments are given in label-then-value order here. The coax and voice screens reach
            // the same text through {1} {0}.
            DisplayString1 = string.Format("{0} {1:f1} %", VOP[Language], 100*RJ45_NVP );
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 215), (Y + 111));


            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, (Y + 216), 320, 24);
            // The second footer cell shows the coax icon on this screen.
            graphicsObj.DrawImageUnscaled(CoaxWhite, (X + 100), (Y + 220));
            graphicsObj.DrawImageUnscaled(NetworkWhite, (X + 10), (Y + 220));
            graphicsObj.DrawImageUnscaled(Loopwhite, (X + 188), (Y + 220));
            graphicsObj.DrawImageUnscaled(SaveYellow, (X + 270), (Y + 220));
            graphicsObj.DrawLine(myPen2, X + 80, (Y + 216), X + 80, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 160, (Y + 216), X + 160, (Y + 240));
            graphicsObj.DrawLine(myPen2, X + 240, (Y + 216), X + 240, (Y + 240));
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 35, Y + 219);

        }



        /// <summary>
        /// Writes a red Split label at X+260 on each pair row that fails. A row fails when either
        /// of its two Split_wire entries differs from the value that row expects. If remote_found
        /// is set, the row must also have both x_val entries equal to the named Rposx columns;
        /// without a remote, the Split_wire test alone decides.
        /// </summary>
        private void display_splits()
        {

            // Voice mode checks three rows, using indices 1 and 6, 2 and 5, and 3 and 4, to match
            // Init_Voice_screen's three rows. The first row expects 7 and 2, and compares x_val[1]
            // and x_val[6] with Rposx[1] and Rposx[2].
            if (Voice_mode == true)
            {
                if ((Split_wire[1] != 7 || Split_wire[6] != 2) && (!remote_found || (remote_found && x_val[1] == Rposx[1] && x_val[6] == Rposx[2])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 136);
                if ((Split_wire[2] != 6 || Split_wire[5] != 3) && (!remote_found || (remote_found && x_val[2] == Rposx[3] && x_val[5] == Rposx[6])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 156);
                if ((Split_wire[3] != 5 || Split_wire[4] != 4) && (!remote_found || (remote_found && x_val[3] == Rposx[4] && x_val[4] == Rposx[5])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 176);
            }
            else
            {
                // Example with no remote: Split_wire[0]=2 and Split_wire[1]=3 fails this test, so
                // Split appears on the Y+136 row. With remote_found set, it appears only if
                // x_val[0] also equals Rposx[1] and x_val[1] equals Rposx[2].
                if ((Split_wire[0] != 2 || Split_wire[1] != 1) && (!remote_found || (remote_found && x_val[0] == Rposx[1] && x_val[1] == Rposx[2])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 136);
                if ((Split_wire[2] != 6 || Split_wire[5] != 3) && (!remote_found || (remote_found && x_val[2] == Rposx[3] && x_val[5] == Rposx[6])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 156);
                if ((Split_wire[3] != 5 || Split_wire[4] != 4) && (!remote_found || (remote_found && x_val[3] == Rposx[4] && x_val[4] == Rposx[5])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 176);
                // The fourth row, at Y+196, is checked only outside voice mode and lines up with
                // the Pair_7_8 row of the cable screen.
                if ((Split_wire[6] != 8 || Split_wire[7] != 7) && (!remote_found || (remote_found && x_val[6] == Rposx[7] && x_val[7] == Rposx[8])))
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, X + 260, Y + 196);
            }
        
        }

    }

}
