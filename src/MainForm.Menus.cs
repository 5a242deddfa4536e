/*
 * Runs the firmware update and the menu actions of the main form. Do_Update checks that a
 * programming file was chosen and the device answers, runs the bootloader with a progress
 * callback, then logs and reports the result. The PDF export walks the selected list entries and
 * has get_next_image load, capture and save each one as a scaled JPEG, which it then places three
 * to a row on letter pages. Every UI string array is read with the shared Language index, which
 * the language items set and save. Paint_enable is cleared while programming or capturing and set
 * again afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bootloader_Utils;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Rectangle = System.Drawing.Rectangle;
using CableTester.Properties;

namespace CableTester
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Every path ends with enableButtons. Waiting_for_bootloader is cleared whenever a
        /// programming file was found, even if the device then did not answer.
        /// </summary>
        public void Do_Update()
		{
		    ReturnCodes Status = ReturnCodes.CYRET_SUCCESS;
		    progressBarProgress = 0;

		    // ProgressUpdate is wrapped as a delegate and passed to CyBtldr_Program, which reports
		    // progress through it during the programming call.
		    Bootloader_Utils.CyBtldr_ProgressUpdate ProgressUpdate_dlg = new Bootloader_Utils.CyBtldr_ProgressUpdate( ProgressUpdate);
	
		    if(Cyacd_found)
		    {
						if(GetHidDevice())
		                {
						DateTime thisTime = DateTime.Now;
					    string Time = thisTime.ToString();
						textBox_StatusLog.Text += Cable_Tester_Update_Started_at[Language] + Time + "\r\n";
						textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
						textBox_StatusLog.ScrollToCaret();
						progressBar1.Value = 0; 
						progressBar1.Visible = true;
						this.Refresh();
						// Painting stays off for the length of the programming call and is turned
						// back on in both the success and the failure branch.
						Paint_enable = false;
						// The returned code is cast to ReturnCodes so it can be tested against
						// success, the communication mask and the device error below.
						Status = (ReturnCodes)(Bootloader_Utils.CyBtldr_Program(Chosen_File_Cyacd, ref comm_data, ProgressUpdate_dlg));
						thisTime = DateTime.Now;
						if(Status == ReturnCodes.CYRET_SUCCESS)
						{ 
						Time = thisTime.ToString();
						textBox_StatusLog.Text += Cable_Tester_Update_Success_Finished_at[Language] + Time + "\r\n";
						textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
						textBox_StatusLog.ScrollToCaret();
						progressBar1.Visible = false;
						Paint_enable = true;
						}
						else
						{
						    // A code counts as a communication failure when all bits of the mask
						    // are set in it. This test runs before the device check, so a code
						    // matching both is reported as a communication error.
						    if((Status & ReturnCodes.CYRET_ERR_COMM_MASK) == ReturnCodes.CYRET_ERR_COMM_MASK)
						    {
								textBox_StatusLog.Text += It_may_be_necessary[Language];
								textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
								textBox_StatusLog.ScrollToCaret();
						        System.Windows.Forms.MessageBox.Show(Program_failed_Communication_Error[Language]);
						    }
						    else
						    {
						    	if(Status == ReturnCodes.CYRET_ERR_DEVICE)
						    	{
						    		textBox_StatusLog.Text += Firmware_missmatch_with_Cable_Tester_type[Language];
									textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
									textBox_StatusLog.ScrollToCaret();
									System.Windows.Forms.MessageBox.Show(Firmware_missmatch_with_Cable_Tester_type[Language]);
								}
								else
								{
									textBox_StatusLog.Text += It_may_be_necessary[Language];
									textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
									textBox_StatusLog.ScrollToCaret();
						        	System.Windows.Forms.MessageBox.Show(Program_failed[Language] + Status.ToString()); 
						        }		
						    }
						    
						    // The bar is reset so a later attempt starts again from zero.
						    progressBarProgress = 0;
						    progressBar1.Value = 0;
						    progressBar1.Visible = false;
						    this.Refresh();
						    Paint_enable = true;
						}
		                }
						else
						{
							System.Windows.Forms.MessageBox.Show(Cable_Tester_not_connected_or_not_in_update_mode[Language]); 
						}
						
                 Waiting_for_bootloader = false;
            
		    }
		    else // No .cyacd Programming File Selected
		    {
		        System.Windows.Forms.MessageBox.Show(No_programming_file_chosen[Language]); 
		    }
		    
		    enableButtons();
               
		}	
		#region printing and pdf creation
		
		/// <summary>
		/// Loads entry file, repaints, and copies the on-screen area of groupBox2. It then draws
		/// three border lines, keeps the top-left 320x240 as memoryImage, disposing the previous
		/// one, and upscales that to temp.jpg in the working directory, overwriting it each call.
		/// </summary>
		private void get_next_image(byte file)
		{
			int ImgHeight = 240;
            int ImgWidth = 320;
            
           	float scalar = 0;
			float scalarwidth = 0;
			float scalarheight = 0;
			
			// Both ratios are 3 (960/320 and 720/240), so taking the smaller keeps the aspect
			// ratio and gives 960x720.
			scalarwidth = (960f/ImgWidth);
			scalarheight =  (720f/ImgHeight); 
            
           	if(scalarheight < scalarwidth)
            	scalar = scalarheight;
            else
            	scalar = scalarwidth;
            
            // This gives 960 by 720.
            int NewImgWidth = (int)(ImgWidth * scalar);
            int NewImgHeight = (int)(ImgHeight * scalar);
            
            
            restore_file_data(file);
		    
		    Paint_image();
			
			Point ImageArea = this.PointToScreen(new Point(groupBox2.Bounds.X, groupBox2.Bounds.Y));
			Bitmap captureBitmap = new Bitmap(this.Bounds.Width, this.Bounds.Height,PixelFormat.Format32bppArgb);
			Graphics captureGraphics = System.Drawing.Graphics.FromImage(captureBitmap);
			// CopyFromScreen reads actual screen pixels, so the group box must already be drawn by
			// Paint_image and not be covered when this runs.
			captureGraphics.CopyFromScreen(ImageArea.X,ImageArea.Y,0, 0, groupBox2.Bounds.Size, CopyPixelOperation.SourceCopy);
						
			captureGraphics.DrawLine(myPen5, new Point(1,1), new Point(319,1));
			captureGraphics.DrawLine(myPen5, new Point(1,1), new Point(1,217));
			captureGraphics.DrawLine(myPen5, new Point(319,1), new Point(319,217));

			// The capture bitmap is the size of the whole form, but only its top-left 320x240 is
			// kept.
			Rectangle res = new System.Drawing.Rectangle(0, 0, 320, 240);
			if(memoryImage != null)
				memoryImage.Dispose();
			memoryImage = captureBitmap.Clone(res, captureBitmap.PixelFormat);
			captureGraphics.Dispose();
			captureBitmap.Dispose();
			

			Bitmap temp = new Bitmap(NewImgWidth, NewImgHeight);
			// The resolution is only image metadata; the size in the PDF is set later by
			// ScaleToFit.
			temp.SetResolution(1200, 1200);
			Graphics tempgraph = Graphics.FromImage(temp);
			
			tempgraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			
			tempgraph.DrawImage(memoryImage,  0,  0, NewImgWidth, NewImgHeight); 
			
			temp.Save("temp.jpg", ImageFormat.Jpeg);
			tempgraph.Dispose();
			temp.Dispose();
            
		}
		
		/// <summary>
		/// Asks for an output file, then writes one captured image and caption for each selected
		/// list entry. When done, it opens the PDF and restores the form's display.
		/// </summary>
		void savePDFToolStripMenuItem_Click(object sender, EventArgs e)
		{
        int index;
        int j;
        float coord_x;
        float picture_x;
        float picture_y;
        float text_spacing_before; 
		    
			SaveFileDialog FileDialog = new SaveFileDialog();
			FileDialog.Title = "Select Pdf output file:"; // sets title of the save file window
			FileDialog.Filter = "PDF|*.Pdf";
			FileDialog.FileName = "Test Results.Pdf";
			
			if(FileDialog.ShowDialog() == DialogResult.OK)
			{
				if(FileSelectValue.SelectedItems.Count != 0)
				{
					// The pause and message pumping give the form time to repaint after the dialog
					// closes, because each capture copies pixels straight from the screen.
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(1000);
					System.Windows.Forms.Application.DoEvents();
           			Paint_enable = false;
           			
           			// Zero margins make the absolute positions and indents below count from the
           			// page edges.
           			Document  PdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter,0F, 0F, 0F, 0F);
           			PdfWriter writer = PdfWriter.GetInstance(PdfDoc,  new FileStream(FileDialog.FileName, FileMode.Create));
           			PdfDoc.Open();
           			picture_x = 10F;
           			coord_x = 10F;
           			picture_y = 160F;
           			text_spacing_before = 20F;
           			j = 0;
           			// j counts the images on the current page. Columns step by 205 from x=10 (10,
           			// 215, 420), and at j of 3, 6 and 9 the row moves to 355, 545 and 735 from the
           			// top. For example, the 13th selected image hits j==12: a new page starts, j
           			// is reset to 0, and the image goes to (10, 160), after which j becomes 1.
           			for(index = 0; index < FileSelectValue.Items.Count; index++)
           			{
           				if(FileSelectValue.GetSelected(index))
           				{
           					if(j == 3)
							{
								picture_x = 10F;
           						coord_x = 10F;
           						picture_y = 355F;
           						text_spacing_before = 195F;
							}

							else if(j == 6)
							{
								picture_x = 10F;
           						coord_x = 10F;
           						picture_y = 545F;
           						text_spacing_before = 190F;
							}

							else if(j == 9)
							{
								picture_x = 10F;
           						coord_x = 10F;
           						picture_y = 735F;
           						text_spacing_before = 190F;
							}
							else if(j == 12)
							{
           						PdfDoc.NewPage();
           						j = 0;
								picture_x = 10F;
           						coord_x = 10F;
           						picture_y = 160F;
           						text_spacing_before = 20F;
							}
							
							get_next_image((byte)index);
           					

           					iTextSharp.text.Paragraph PdfParagraph;
							iTextSharp.text.Image PdfImage = iTextSharp.text.Image.GetInstance(Path.GetFullPath("temp.jpg"));
							// ScaleToFit keeps the 4:3 ratio, so the 960x720 JPEG becomes 180x135
							// points and fits inside the 205-point column step.
							PdfImage.ScaleToFit(180f, 270);
							// iTextSharp measures from the bottom-left, so picture_y is subtracted
							// from the page height.
							PdfImage.SetAbsolutePosition(picture_x, PdfDoc.PageSize.Height - picture_y);
							PdfDoc.Add(PdfImage);
							// TestName is read after get_next_image has run for this entry.
							PdfParagraph = new iTextSharp.text.Paragraph(TestName.Text);
							PdfParagraph.SpacingBefore = text_spacing_before;
							PdfParagraph.IndentationLeft = coord_x;
							// With zero leading, the later captions of a row do not push the text
							// down. Only the first caption of a row carries spacing, because
							// text_spacing_before is zeroed after each image, and the indent sets
							// its column.
							PdfParagraph.SetLeading(0F ,0F);
							PdfDoc.Add(PdfParagraph);
							picture_x = picture_x + 205F;
           					coord_x = coord_x + 205F;
           					text_spacing_before = 0F;
           					j++;
           				}
           			}
           			// The document is closed before the viewer is launched. A launch failure is
           			// shown in a message box rather than thrown.
           			PdfDoc.Close();
					try
					{
					Process.Start(FileDialog.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
					// The first selected entry is reloaded so the form shows it again after the
					// captures.
					restore_file_data((byte)FileSelectValue.SelectedIndex);
					Paint_enable = true;
					Refresh();
				}
			}	
	
		}
		#endregion
		
		void fileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Opens the user manual through the shell, and any launch error is shown in a message box.
		/// </summary>
		void manualToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string Filepath = "http://www.cabletester.example/manuals/cable-tester-user-manual.pdf";
			//Opens document at file path
			try
			{
			System.Diagnostics.Process.Start(Filepath);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
	
		void createCSVReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveCSV();
		}
		
		#region Language Selector
		/// <summary>
		/// Each string array is indexed with Language, so the index must lie within every array.
		/// Call this after changing Language for the new texts to appear.
		/// </summary>
		private void Refresh_Language ()
		{
			groupBox1.Text = Cable_Tester[Language];
			label3.Text = Test_Name[Language];
			groupBox3.Text = Cable_Tester_Firmware_Update[Language];
			label2.Text = Test_Results[Language];
			label4.Text = Status_Log[Language];
			label1.Text = Disk_File_Loaded[Language];
	  		ReadFromCableTester.Text = Read_Cable_Tester[Language];
	  		WriteToCableTester.Text = Write_Cable_Tester[Language];
	  		Delete_Test.Text = Delete_Selected_Tests[Language];
	  		Delete_All_Tests.Text = DeleteAllTests[Language];
	  		Load_File.Text = LoadFile[Language];
	  		Begin_Download.Text = BeginDownload[Language];
	  		this.Text = Cable_Tester_Controller[Language];
	  		helpToolStripMenuItem.Text = Help[Language];
	  		fileToolStripMenuItem.Text = File_menu[Language];
	  		aboutToolStripMenuItem.Text = About[Language];
			languageToolStripMenuItem.Text = Language_Message[Language];
			
			
			openFileToolStripMenuItem.Text = Open_File[Language];
			saveFileToolStripMenuItem.Text = Save_File[Language];
			saveImageToolStripMenuItem.Text = Save_image[Language];
			printImageToolStripMenuItem.Text = Print_image[Language];
			savePDFToolStripMenuItem.Text = Create_Report_Pdf[Language];
			createCSVReportToolStripMenuItem.Text = Create_CSV_Report[Language];
			
			
		}
		
		/// <summary>
		/// Each language handler sets its own index from 0 to 4, refreshes all texts at once and
		/// saves the choice to the user settings.
		/// </summary>
		void englishToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Language = 0;
			Refresh_Language();
			CableTester.Properties.Settings.Default.Language = Language;
			CableTester.Properties.Settings.Default.Save();
		}
		
        void chineseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Language = 1;
			Refresh_Language();
			CableTester.Properties.Settings.Default.Language = Language;
			CableTester.Properties.Settings.Default.Save();
		}
		
		void italianToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Language = 2;
			Refresh_Language();
			CableTester.Properties.Settings.Default.Language = Language;
			CableTester.Properties.Settings.Default.Save();
		}
		
		void deutschToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Language = 3;
			Refresh_Language();
			CableTester.Properties.Settings.Default.Language = Language;
			CableTester.Properties.Settings.Default.Save();
		}
		
		void italianoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Language = 4;
			Refresh_Language();
			CableTester.Properties.Settings.Default.Language = Language;
			CableTester.Properties.Settings.Default.Save();
		}
		#endregion
		
		
		
		 /// <summary>
		 /// Saves pending changes and calls Shutdown before anything is released. This runs whether
		 /// disposing is true or false, and only managed components are disposed when it is true.
		 /// </summary>
		 protected override void Dispose(bool disposing)
		{
		   
		   if(Changed)
		   	SaveFile();
		    
		    Shutdown();
		        
		   if (disposing)
		   {
		      if (components != null)
		      {
		         components.Dispose();
		      }
		   }

		   base.Dispose(disposing);
		}
	}
}
