/*
 * Draws a cable tester's results with GDI+ calls on graphicsObj, with every coordinate offset from
 * the shared origin X, Y. display_wires and display_split_wires draw each conductor as a line from
 * a top position (y 60, or a stub at y 70) down to a bottom position at y 103, using the position
 * tables Rposx, Bposx, Mposx, Sposx and posx. split_number_color checks Split_wire against the
 * expected pairing and colours the bottom numbers. display_shorts stacks short-circuit segments
 * into lanes, and Init_ntwrk_screen and Display_link draw the network screen frame and link
 * status. Voice_mode switches the conductor set from eight to six, and Language indexes every
 * localized string table.
 */
namespace CableTester
{
    using System;
    using System.Windows.Forms;
    using CyUSB;

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns 1 when the wire number's entry in Split_wire does not hold the expected partner,
        /// and 0 otherwise; callers use 1 to pick the red brush. Split_wire[i] names the wire
        /// joined to wire i+1, as display_shorts draws it. The expected pairs are 1-2, 3-6, 4-5 and
        /// 7-8 in normal mode, and 2-7, 3-6 and 4-5 in voice mode. Example: normal mode, wire 3
        /// reads Split_wire[2] and gives 0 only if it is 6.
        /// </summary>
        private byte split_number_color(int wire)
        {
            // Stays 0 for any wire number without a case, such as 0 or 9 (or 7 and 8 in voice
            // mode), so those numbers are always drawn black.
            byte e = 0;

            // In normal mode wire k reads Split_wire[k-1]. Each expected value is the partner of
            // wire k, so the table is symmetric: wire 1 expects 2 and wire 2 expects 1.
            if(!Voice_mode)
                switch(wire)
                {
                    case 1:
                        if(Split_wire[0] != 2) e = 1;
                        break;
                    case 2:
                        if(Split_wire[1] != 1) e = 1;
                        break;
                    case 3:
                        if(Split_wire[2] != 6) e = 1;
                        break;
                    case 4:
                        if(Split_wire[3] != 5) e = 1;
                        break;
                    case 5:
                        if(Split_wire[4] != 4) e = 1;
                        break;
                    case 6:
                        if(Split_wire[5] != 3) e = 1;
                        break;
                    case 7:
                        if(Split_wire[6] != 8) e = 1;
                        break;
                    case 8:
                        if(Split_wire[7] != 7) e = 1;
                        break;
                }
            else
                switch(wire)
                {
                    // In voice mode the index is the wire number itself rather than wire-1, so
                    // wire k reads the entry for wire k+1. The expected value is 7-k, which is 8
                    // minus the index; for example, wire 1 reads Split_wire[1] and expects 7.
                    case 1:
                        if(Split_wire[1] != 7) e = 1;
                        break;
                    case 2:
                        if(Split_wire[2] != 6) e = 1;
                        break;
                    case 3:
                        if(Split_wire[3] != 5) e = 1;
                        break;
                    case 4:
                        if(Split_wire[4] != 4) e = 1;
                        break;
                    case 5:
                        if(Split_wire[5] != 3) e = 1;
                        break;
                    case 6:
                        if(Split_wire[6] != 2) e = 1;
                        break;
                }

            return e;
        }

        /// <summary>
        /// Draws the split-pair view: a header line, one number per conductor coloured by
        /// split_number_color, and then one line per conductor from Rposx to Bposx. In voice mode
        /// it covers six conductors, and otherwise eight.
        /// </summary>
        private void display_split_wires()
        {
            byte i;
            byte e;

            // Runs before any drawing, ahead of the Rposx and Bposx reads in the loop at the end
            // of this method.
            Setup_split_wire_positions();

            // Header row drawn just under the separator that Init_ntwrk_screen draws at Y+37.
            DisplayString1 = String.Format("{0}        {1}", Pairs_Found[Language], No_Remote[Language]);
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 10, Y + 38);

            if(Voice_mode)
            {
                // i is the conductor count for the line loop below: six in voice mode.
                i = 6;

                // Voice mode shows x_val[k] unchanged and passes the same value to
                // split_number_color, so the label and its colour always refer to the same wire
                // number.
                DisplayString1 = String.Format("{0}", x_val[0]);
                if(split_number_color(x_val[0]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X, Y + 110);

                // Horizontal offsets go 0, 15, 35, 50, 70, 85: 15 pixels within a pair and 20
                // between pairs, the same grouping that Display_bottom_conductors uses when
                // Pair_order is set.
                DisplayString1 = String.Format("{0}", x_val[1]);
                if(split_number_color(x_val[1]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 15, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 15, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[2]);
                if(split_number_color(x_val[2]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 35, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 35, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[3]);
                if(split_number_color(x_val[3]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 50, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 50, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[4]);
                if(split_number_color(x_val[4]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 70, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 70, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[5]);
                if(split_number_color(x_val[5]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 85, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 85, Y + 110);
            }
            else
            {
                // Eight conductors in normal mode, so the loop below also covers x_val[6] and
                // x_val[7].
                i = 8;

                // Normal mode adds 1 to x_val[k] for both the label and the colour check. Example:
                // x_val[2] = 5 shows "6", and split_number_color(6) checks Split_wire[5] against
                // 3.
                DisplayString1 = String.Format("{0}", x_val[0] + 1);
                if(split_number_color(x_val[0] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[1] + 1);
                if(split_number_color(x_val[1] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 15, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 15, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[2] + 1);
                if(split_number_color(x_val[2] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 35, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 35, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[3] + 1);
                if(split_number_color(x_val[3] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 50, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 50, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[4] + 1);
                if(split_number_color(x_val[4] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 70, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 70, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[5] + 1);
                if(split_number_color(x_val[5] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 85, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 85, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[6] + 1);
                if(split_number_color(x_val[6] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 105, Y + 110);

                DisplayString1 = String.Format("{0}", x_val[7] + 1);
                if(split_number_color(x_val[7] + 1) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 120, Y + 110);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 120, Y + 110);
            }

            // Each line goes from Rposx[e+1] at y 60 down to Bposx[e+1] at y 103; both tables are
            // indexed from 1. When Select_color returns nonzero, a white line is drawn over the
            // same endpoints after the multi-colour pen, so that conductor appears in white.
            for(e = 0; e < i; e++)
            {
                if(Select_color((byte)(x_val[e] + 1)) != 0)
                {
                    graphicsObj.DrawLine(myPenMulti, X + Rposx[e + 1], Y + 60,
                        X + Bposx[e + 1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + Rposx[e + 1], Y + 60,
                        X + Bposx[e + 1], Y + 103);
                }
                else
                {
                    graphicsObj.DrawLine(myPenMulti, X + Rposx[e + 1], Y + 60,
                        X + Bposx[e + 1], Y + 103);
                }
            }
        }

        /// <summary>
        /// Writes the bottom conductor labels at y 110, always in black. With Pair_order the labels
        /// are grouped by pair with a 20-pixel gap between pairs; otherwise they are in numeric
        /// order every 15 pixels.
        /// </summary>
        private void Display_bottom_conductors()
        {
            if(Voice_mode)
            {
                // The voice-mode pair order 1-6, 2-5, 3-4 puts the two ends of each voice pair
                // next to each other.
                if(Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, Y + 110);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 15, Y + 110);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 35, Y + 110);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 50, Y + 110);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 70, Y + 110);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 85, Y + 110);
                }
                else
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, Y + 110);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 15, Y + 110);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 30, Y + 110);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 45, Y + 110);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 60, Y + 110);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 75, Y + 110);
                }
            }
            else
            {
                // The normal pair order is 1-2, 3-6, 4-5, 7-8, followed by the "S" label at X+140.
                // Without Pair_order, "S" lands at X+120.
                if(Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, Y + 110);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 15, Y + 110);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 35, Y + 110);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 50, Y + 110);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 70, Y + 110);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 85, Y + 110);
                    graphicsObj.DrawString("7", myFont, myBrushBlack, X + 105, Y + 110);
                    graphicsObj.DrawString("8", myFont, myBrushBlack, X + 120, Y + 110);
                    graphicsObj.DrawString("S", myFont, myBrushBlack, X + 140, Y + 110);
                }
                else
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, Y + 110);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 15, Y + 110);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 30, Y + 110);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 45, Y + 110);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 60, Y + 110);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 75, Y + 110);
                    graphicsObj.DrawString("7", myFont, myBrushBlack, X + 90, Y + 110);
                    graphicsObj.DrawString("8", myFont, myBrushBlack, X + 105, Y + 110);
                    graphicsObj.DrawString("S", myFont, myBrushBlack, X + 120, Y + 110);
                }
            }
        }

        /// <summary>
        /// Draws the wire map, one line per conductor, ending at Bposx[n] for bottom position n.
        /// When a conductor's x_val entry is nonzero, that value is used as the horizontal start at
        /// y 60. When it is zero, a short stub is drawn from Mposx[n] at y 70 and capped with a
        /// 10x4 ellipse at y 67, centred by the -5 offset.
        /// </summary>
        private void display_wires()
        {
            // Only x_val[0] to x_val[7] decide between the top conductor row and the No_Remote
            // text. x_val[8] is handled separately at the end.
            if(x_val[0] != 0 || x_val[1] != 0 || x_val[2] != 0 || x_val[3] != 0 || x_val[4] != 0 ||
                x_val[5] != 0 || x_val[6] != 0 || x_val[7] != 0)
            {
                Display_top_conductors();
            }
            else
            {
                graphicsObj.DrawString(No_Remote[Language], myFont, myBrushBlack, X + 10, Y + 40);
            }

            // In voice mode bottom position 1 is driven by x_val[1], not x_val[0], and is drawn
            // with a white overlay.
            if(Voice_mode)
            {
                if(x_val[1] != 0)
                {
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[1], Y + 60, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + x_val[1], Y + 60, X + Bposx[1], Y + 103);
                }
                else
                {
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[1] - 5, Y + 67, 10, 4);
                }
            }
            else
            {
                // In this normal-mode branch Voice_mode is false, so only Wire_Type decides the
                // colour: orange for positions 1 and 2 when it is set, dark green when it is
                // clear.
                if(x_val[0] != 0)
                {
                    if(Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);

                    // The white line over the coloured one marks position 1 as the striped
                    // conductor of its pair; position 2 below gets no white line.
                    graphicsObj.DrawLine(myPenWhite, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);
                }
                else
                {
                    if(Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);

                    graphicsObj.DrawLine(myPenWhite, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);

                    if(Wire_Type && !Voice_mode)
                        graphicsObj.FillEllipse(myBrushOrange, X + Mposx[1] - 5, Y + 67, 10, 4);
                    else
                        graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[1] - 5, Y + 67, 10, 4);
                }
            }

            // In voice mode bottom position 2 is driven by x_val[6] and drawn solid green, pairing
            // it with position 1 above.
            if(Voice_mode)
            {
                if(x_val[6] != 0)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[6], Y + 60, X + Bposx[2], Y + 103);
                else
                {
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[2] - 5, Y + 67, 10, 4);
                }
            }
            else
            {
                if(x_val[1] != 0)
                {
                    if(Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + x_val[1], Y + 60, X + Bposx[2], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + x_val[1], Y + 60, X + Bposx[2], Y + 103);
                }
                else
                {
                    if(Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);
                    else 
                        graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);

                    if(Wire_Type && !Voice_mode)
                        graphicsObj.FillEllipse(myBrushOrange, X + Mposx[2] - 5, Y + 67, 10, 4);
                    else
                        graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[2] - 5, Y + 67, 10, 4);
                }
            }

            // Positions 3 and 6 take the opposite colours to 1 and 2, so Wire_Type swaps which
            // pair is orange. In voice mode the condition is always false, so these are always
            // orange.
            if(x_val[2] != 0)
            {
                if(Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);
                else 
                    graphicsObj.DrawLine(myPenOrange, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);

                graphicsObj.DrawLine(myPenWhite, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);
            }
            else
            {
                if(Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);

                graphicsObj.DrawLine(myPenWhite, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);

                if(Wire_Type && !Voice_mode)
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[3] - 5, Y + 67, 10, 4);
                else
                    graphicsObj.FillEllipse(myBrushOrange, X + Mposx[3] - 5, Y + 67, 10, 4);
            }

            // Position 6 is the solid partner of striped position 3; it has no white line.
            if(x_val[5] != 0)
            {
                if(Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[5], Y + 60, X + Bposx[6], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + x_val[5], Y + 60, X + Bposx[6], Y + 103);
            }
            else
            {
                if(Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[6], Y + 70, X + Bposx[6], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + Mposx[6], Y + 70, X + Bposx[6], Y + 103);

                if(Wire_Type && !Voice_mode)
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[6] - 5, Y + 67, 10, 4);
                else
                    graphicsObj.FillEllipse(myBrushOrange, X + Mposx[6] - 5, Y + 67, 10, 4);
            }

            // The blue pair at positions 4 and 5 is drawn the same way in both modes. Position 4
            // is solid and position 5 is striped.
            if(x_val[3] != 0)
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + x_val[3], Y + 60, X + Bposx[4], Y + 103);
            }
            else
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + Mposx[4], Y + 70, X + Bposx[4], Y + 103);
                graphicsObj.FillEllipse(myBrushDarkBlue, X + Mposx[4] - 5, Y + 67, 10, 4);
            }

            if(x_val[4] != 0)
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + x_val[4], Y + 60, X + Bposx[5], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + x_val[4], Y + 60, X + Bposx[5], Y + 103);
            }
            else
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + Mposx[5], Y + 70, X + Bposx[5], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + Mposx[5], Y + 70, X + Bposx[5], Y + 103);
                graphicsObj.FillEllipse(myBrushDarkBlue, X + Mposx[5] - 5, Y + 67, 10, 4);
            }

            // The brown pair at positions 7 and 8 is drawn only in normal mode. In voice mode
            // neither branch runs, so nothing appears there.
            if(x_val[6] != 0 && !Voice_mode)
            {
                graphicsObj.DrawLine(myPenBrown, X + x_val[6], Y + 60, X + Bposx[7], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + x_val[6], Y + 60, X + Bposx[7], Y + 103);
            }
            else if(!Voice_mode)
            {
                graphicsObj.DrawLine(myPenBrown, X + Mposx[7], Y + 70, X + Bposx[7], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + Mposx[7], Y + 70, X + Bposx[7], Y + 103);
                graphicsObj.FillEllipse(myBrushBrown, X + Mposx[7] - 5, Y + 67, 10, 4);
            }

            if(x_val[7] != 0 && !Voice_mode)
                graphicsObj.DrawLine(myPenBrown, X + x_val[7], Y + 60, X + Bposx[8], Y + 103);
            else if(!Voice_mode)
            {
                graphicsObj.DrawLine(myPenBrown, X + Mposx[8], Y + 70, X + Bposx[8], Y + 103);
                graphicsObj.FillEllipse(myBrushBrown, X + Mposx[8] - 5, Y + 67, 10, 4);
            }

            // Position 9 is drawn only when x_val[8] is nonzero. An odd value gives the capped
            // stub at Mposx[9]. An even value gives a line from posx[9] at y 60, which uses a
            // different table from the Mposx stub.
            if(x_val[8] != 0)
            {
                if((x_val[8] & 1) != 0) //Odd
                {
                    graphicsObj.DrawLine(myPenBlack, X + Mposx[9], Y + 70, X + Bposx[9], Y + 103);
                    graphicsObj.FillEllipse(myBrushBlack, X + Mposx[9] - 5, Y + 67, 10, 4);
                }
                else //Even
                {
                    graphicsObj.DrawLine(myPenBlack, X + posx[9], Y + 60, X + Bposx[9], Y + 103);
                }
            }
        }

        /// <summary>
        /// Draws short-circuit markers only when Wshort is set. First each shorted wire is given a
        /// lane so that connected shorts share one row. Then each shorted wire gets a red segment
        /// between its own slot and its partner's slot in Sposx, with a dot at each end. Last, a
        /// "Short" label is added beside each flagged pair.
        /// </summary>
        private void display_shorts()
        {
            byte e = 0;
            byte i = 0;
            // Lanes are numbered 4 down to 1, and 0 in n means no lane. The first group found
            // takes lane 4.
            int j = 4;

            int k = 1;
            // Lane n uses index n-1 in l and m: l shifts the segment right and m sets its row.
            // Example: lane 4 gives l[3] = 21 and m[3] = 75, so the segment is 21 pixels right at
            // Y+75; lane 3 gives 13 and Y+85.
            int[] l = new int[]{ 0, 6, 13, 21 };
            int[] m = new int[]{ 105, 95, 85, 75 };
            // A fresh array on each call, so every lane starts at 0 (unassigned).
            int[] n = new int[10];

            if(Wshort)
            {
                DisplayString1 = String.Format("{0} {1}", Short[Language], Detect[Language]);
                graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 90, Y + 9);

                // Scans all nine entries, wire 1 to wire 9, in order, so lane numbers follow the
                // lowest-numbered wire of each group.
                for(e = 0; e < 9; e++)
                {
                    if(Split_wire[e] != 0)
                    {
                        // Only a wire with no lane yet gets a new one, and only then does j drop,
                        // so each short group takes the next lane down.
                        if(n[e] == 0)
                        {
                            n[e] = j; 
                            j--;
                        }

                        // k is the lane of the current wire, whether it was just assigned or
                        // inherited earlier in the scan.
                        k = n[e];

                        for(i = 0; i < 9; i++)
                        {
                            if(n[i] == 0)
                            {
                                // A wire without a lane joins lane k if it points back at wire e+1
                                // or has the same partner as wire e. Example: Split_wire[0] = 2
                                // and Split_wire[1] = 1. At e = 0, wire 1 takes lane 4 and wire 2
                                // inherits it; at e = 1 nothing new is assigned.
                                if(Split_wire[i] == e + 1 || Split_wire[i] == Split_wire[e]) n[i] = k;
                            }
                        }
                    }
                }

                // Sposx is indexed by wire number, so the segment for wire 1 starts at Sposx[1].
                // Both ends get an 8x8 red dot, offset by -3 and -5 around the segment. The same
                // steps repeat for each of the nine wires.
                if(Split_wire[0] != 0)
                {
                    j = n[0] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[1] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[0]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[1] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[0]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                // When two wires point at each other they share a lane, so this segment lies on
                // the same pixels as wire 1's segment.
                if(Split_wire[1] != 0)
                {
                    j = n[1] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[2] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[1]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[2] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[1]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[2] != 0)
                {
                    j = n[2] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[3] + l[j]), Y + m[j],
                        X + (Sposx[Split_wire[2]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[3] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[2]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[3] != 0)
                {
                    j = n[3] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[4] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[3]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[4] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[3]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[4] != 0)
                {
                    j = n[4] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[5] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[4]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[5] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[4]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[5] != 0)
                {
                    j = n[5] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[6] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[5]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[6] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[5]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[6] != 0)
                {
                    j = n[6] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[7] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[6]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[7] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[6]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[7] != 0)
                {
                    j = n[7] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[8] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[7]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[8] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[7]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                if(Split_wire[8] != 0)
                {
                    j = n[8] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[9] + l[j], Y + m[j],
                        X + (Sposx[Split_wire[8]] + l[j]), Y + m[j]);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[9] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + Sposx[Split_wire[8]] + l[j] - 3,
                        Y + m[j] - 5, 8, 8);
                }

                // Voice pairs by Split_wire index are 1-6, 2-5 and 3-4. Their labels go at X+270,
                // starting at Y+136 and 20 pixels apart per pair.
                if(Voice_mode) //In Voice Mode there are only three pairs
                {
                    // A label needs both the pair_short flag bit and a recorded short on one of
                    // the pair's wires. Wshort is already true inside this block.
                    if((pair_short & SHORT1) != 0)
                    {
                        if(Wshort && (Split_wire[1] != 0 || Split_wire[6] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 136);
                    }

                    if((pair_short & SHORT2) != 0)
                    {
                        if(Wshort && (Split_wire[2] != 0 || Split_wire[5] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 156);
                    }

                    if((pair_short & SHORT3) != 0)
                    {
                        if(Wshort && (Split_wire[3] != 0 || Split_wire[4] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 176);
                    }
                }
                else //In Normal Mode there are four pairs
                {
                    // Normal pairs by Split_wire index are 0-1, 2-5, 3-4 and 6-7, which are wires
                    // 1-2, 3-6, 4-5 and 7-8. The fourth label row is at Y+196.
                    if((pair_short & SHORT1) != 0)
                    {
                        if(Wshort && (Split_wire[0] != 0 || Split_wire[1] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 136);
                    }

                    if((pair_short & SHORT2) != 0)
                    {
                        if(Wshort && (Split_wire[2] != 0 || Split_wire[5] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 156);
                    }

                    if((pair_short & SHORT3) != 0)
                    {
                        if(Wshort && (Split_wire[3] != 0 || Split_wire[4] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 176);
                    }
                    if((pair_short & SHORT4) != 0)
                    {
                        if(Wshort && (Split_wire[6] != 0 || Split_wire[7] != 0))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, X + 270, Y + 196);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the fixed frame of the network screen; the link and result methods draw on top of
        /// it. Horizontal rules at y 37 and y 134 split it into a heading, a wire area and a status
        /// area. The status area is divided at X+140 into a connection column and a "PoE" column.
        /// </summary>
        private void Init_ntwrk_screen()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(NetworkBlack, NetworkBlackRectangle);
            graphicsObj.DrawString("PoE", myFont, myBrushBlack, X + 30, Y + 9);
            graphicsObj.DrawLine(myPen1, X + 140, Y + 138, X + 140, Y + 216);
            graphicsObj.DrawString(Connected_at[Language], myFont, myBrushDarkBlue, X + 5, Y + 140);
            graphicsObj.DrawString(Link_Capability[Language], myFont, myBrushDarkBlue, X + 5, Y + 40);
            graphicsObj.DrawString("PoE", myFont, myBrushDarkBlue, X + 145, Y + 140);
            // The bottom bar is 320 by 24 pixels, from y 216 to y 240. Its icons and labels are
            // drawn after the fill so they stay visible on it.
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawImageUnscaled(LinkBlinkWhite, X + 95, Y + 220);
            graphicsObj.DrawImageUnscaled(CableTestWhite, X + 10, Y + 220);
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 172, Y + 221);
            // A 14-pixel circle with a diagonal stroke inside it, drawn with myPen4 as a bar item
            // between "PoE" and the save image.
            graphicsObj.DrawEllipse(myPen4, X + 210, Y + 221, 14, 14);
            graphicsObj.DrawLine(myPen4, X + 213, Y + 223, X + 222, Y + 234);
            graphicsObj.DrawImageUnscaled(SaveYellow, X + 270, Y + 220);
            // The three dividers at X+80, X+160 and X+240 split the 320-pixel bar into four
            // 80-pixel cells.
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }

        /// <summary>
        /// Decodes the port status word one flag at a time into text under the "Connected at"
        /// caption. When PORT_STATUS_LINK_GOOD is clear, nothing is drawn. Speed goes at y 170, and
        /// the MDI mode, duplex and "Rev" go on the row at y 190.
        /// </summary>
        private void Display_link(ushort Port_Status_link)
        {
            if((Port_Status_link & PORT_STATUS_LINK_GOOD) != 0)
            {
                // Only two speeds are shown: the 100 Mbit flag gives "100 Base-TX", and anything
                // else gives "10 Base-T".
                if((Port_Status_link & PORT_STAT_SPEED_100MBIT) != 0)
                    graphicsObj.DrawString("100 Base-TX", myFont, myBrushBlack, X + 5, Y + 170);
                else
                    graphicsObj.DrawString("10 Base-T", myFont, myBrushBlack, X + 5, Y + 170);

                // A set PORT_MDIX_STATUS bit shows "MDI", and a clear bit shows "MDI-X".
                if((Port_Status_link & PORT_MDIX_STATUS) != 0)
                    graphicsObj.DrawString("MDI", myFont, myBrushBlack, X + 5, Y + 190);
                else
                    graphicsObj.DrawString("MDI-X", myFont, myBrushBlack, X + 5, Y + 190);

                if((Port_Status_link & PORT_STAT_FULL_DUPLEX) != 0)
                    graphicsObj.DrawString("FDX", myFont, myBrushBlack, X + 60, Y + 190);
                else
                    graphicsObj.DrawString("HDX", myFont, myBrushBlack, X + 60, Y + 190);

                // "Rev" appears only when the polarity bit is set; there is no text for normal
                // polarity.
                if((Port_Status_link & PORT_REVERSED_POLARITY) != 0)
                    graphicsObj.DrawString("Rev", myFont, myBrushBlack, X + 100, Y + 190);
            }
        }
    }
}
