/*
 * Holds the text of every caption and message in four languages, one string array for each item,
 * read as array[Language]. Every array has four entries, so Language must stay from 0 to 3, and
 * any other value throws IndexOutOfRangeException at the first lookup. A new language needs one
 * more entry in every array here and in the tables of MainForm.Display.cs, or lookups fail for
 * that index. Changing the text of one entry changes only that language.
 */
namespace CableTester
{
    public partial class MainForm
    {
        // The captions and messages of the window and the drawn screens, indexed by Language like the tables in
        // MainForm.Display.cs: index 0 English, 1 Chinese, 2 Italian, 3 English again.
        string[] About = { "About", "关于", "Informazioni", "About" };
        string[] BeginDownload = { "Begin Download", "开始下载", "Avvia download", "Begin Download" };
        string[] Blink_rate = { "Blink Rate", "闪烁频率", "Frequenza lampeggio", "Blink Rate" };
        string[] Cable_Tester = { "Cable Tester", "电缆测试仪", "Cable Tester", "Cable Tester" };
        string[] Cable_Tester_Controller = { "Cable Tester Controller", "电缆测试仪控制程序", "Controllo Cable Tester", "Cable Tester Controller" };
        string[] Cable_Tester_Firmware_Update = { "Cable Tester Firmware Update", "电缆测试仪固件更新", "Aggiornamento firmware Cable Tester", "Cable Tester Firmware Update" };
        /// <summary>
        /// Ends with a space so that the text appended after it, such as a time, reads as one
        /// sentence; Cable_Tester_Update_Success_Finished_at below works the same way.
        /// </summary>
        string[] Cable_Tester_Update_Started_at = { "Cable Tester update started at ", "电缆测试仪更新开始于 ", "Aggiornamento Cable Tester iniziato alle ", "Cable Tester update started at " };
        string[] Cable_Tester_Update_Success_Finished_at = { "Cable Tester update finished successfully at ", "电缆测试仪更新成功完成于 ", "Aggiornamento Cable Tester completato alle ", "Cable Tester update finished successfully at " };
        string[] Calibrate = { "Calibrate", "校准", "Calibra", "Calibrate" };
        string[] Change = { "Change", "更改", "Cambia", "Change" };
        string[] Connected_at = { "Connected at", "连接速率", "Connesso a", "Connected at" };
        /// <summary>
        /// Besides any caption, SaveCSV uses this as the title of its save dialog, so a change here
        /// shows in both places.
        /// </summary>
        string[] Create_CSV_Report = { "Create CSV Report", "创建CSV报告", "Crea report CSV", "Create CSV Report" };
        string[] Create_Report_Pdf = { "Create PDF Report", "创建PDF报告", "Crea report PDF", "Create PDF Report" };
        string[] defaults = { "Defaults", "默认值", "Predefiniti", "Defaults" };
        string[] DeleteAllTests = { "Delete All Tests", "删除全部测试", "Elimina tutti i test", "Delete All Tests" };
        string[] Delete_Selected_Tests = { "Delete Selected Tests", "删除所选测试", "Elimina test selezionati", "Delete Selected Tests" };
        string[] Detect = { "Detected", "检测到", "Rilevato", "Detected" };
        string[] Disk_File_Loaded = { "Disk file loaded", "已加载的磁盘文件", "File su disco caricato", "Disk file loaded" };
        string[] FAIL = { "FAIL", "失败", "FALLITO", "FAIL" };
        /// <summary>
        /// The leading "= " is part of the text in all four languages, like Language_select and
        /// Pair_Order_Message, so these read as a value set next to a separate caption.
        /// </summary>
        string[] Feet = { "= Feet", "= 英尺", "= Piedi", "= Feet" };
        string[] Files = { "Files", "文件", "File", "Files" };
        string[] File_menu = { "File", "文件", "File", "File" };
        /// <summary>
        /// Ends with "\r\n", a Windows line break, so messages appended one after another to a
        /// multiline text box such as the status log each start on a new line; It_may_be_necessary
        /// does the same.
        /// </summary>
        string[] Firmware_missmatch_with_Cable_Tester_type = { "Firmware does not match the Cable Tester type\r\n", "固件与电缆测试仪型号不匹配\r\n", "Il firmware non corrisponde al tipo di Cable Tester\r\n", "Firmware does not match the Cable Tester type\r\n" };
        string[] Help = { "Help", "帮助", "Aiuto", "Help" };
        string[] It_may_be_necessary = { "It may be necessary to disconnect the Cable Tester, reconnect it and start again\r\n", "可能需要断开电缆测试仪，重新连接后再试\r\n", "Potrebbe essere necessario scollegare il Cable Tester, ricollegarlo e riprovare\r\n", "It may be necessary to disconnect the Cable Tester, reconnect it and start again\r\n" };
        string[] Language_Message = { "Language", "语言", "Lingua", "Language" };
        /// <summary>
        /// Each entry names its own language, so Language_select[Language] shows the current
        /// choice; index 3 shows English again.
        /// </summary>
        string[] Language_select = { "= English", "= 中文", "= Italiano", "= English" };
        string[] Link_Capability = { "Link Capability", "链路能力", "Capacità link", "Link Capability" };
        string[] LoadFile = { "Load File", "加载文件", "Carica file", "Load File" };
        string[] No_programming_file_chosen = { "No programming file chosen", "未选择编程文件", "Nessun file di programmazione scelto", "No programming file chosen" };
        string[] No_Remote = { "No Remote", "无远端", "Nessun Remote", "No Remote" };
        /// <summary>
        /// openFileToolStripMenuItem_Click sets this as the title of openFileDialog1 each time it
        /// opens the dialog.
        /// </summary>
        string[] Open_File = { "Open File", "打开文件", "Apri file", "Open File" };
        string[] Option = { "Option", "选项", "Opzione", "Option" };
        string[] Pairs_Found = { "Pairs Found", "找到的线对", "Coppie trovate", "Pairs Found" };
        string[] Pair_1_2 = { "Pair 1-2", "线对 1-2", "Coppia 1-2", "Pair 1-2" };
        string[] Pair_1_6 = { "Pair 1-6", "线对 1-6", "Coppia 1-6", "Pair 1-6" };
        string[] Pair_2_5 = { "Pair 2-5", "线对 2-5", "Coppia 2-5", "Pair 2-5" };
        string[] Pair_3_4 = { "Pair 3-4", "线对 3-4", "Coppia 3-4", "Pair 3-4" };
        string[] Pair_3_6 = { "Pair 3-6", "线对 3-6", "Coppia 3-6", "Pair 3-6" };
        string[] Pair_4_5 = { "Pair 4-5", "线对 4-5", "Coppia 4-5", "Pair 4-5" };
        string[] Pair_7_8 = { "Pair 7-8", "线对 7-8", "Coppia 7-8", "Pair 7-8" };
        string[] Pair_Order_Message = { "= Pair", "= 线对", "= Coppia", "= Pair" };
        string[] Pair_Pin = { "Pair/Pin", "线对/针脚", "Coppia/Pin", "Pair/Pin" };
        string[] PASS = { "PASS", "通过", "SUPERATO", "PASS" };
        string[] Print_image = { "Print Image", "打印图像", "Stampa immagine", "Print Image" };
        /// <summary>
        /// Ends with ": " because a detail is appended after it; Program_failed_Communication_Error
        /// on the next line is a whole message and needs nothing appended.
        /// </summary>
        string[] Program_failed = { "Programming failed: ", "编程失败：", "Programmazione fallita: ", "Programming failed: " };
        string[] Program_failed_Communication_Error = { "Programming failed: communication error", "编程失败：通信错误", "Programmazione fallita: errore di comunicazione", "Programming failed: communication error" };
        string[] Read_Cable_Tester = { "Read Cable Tester", "读取电缆测试仪", "Leggi Cable Tester", "Read Cable Tester" };
        /// <summary>
        /// SaveFile sets this as the title of saveFileDialog1 before showing it.
        /// </summary>
        string[] Save_File = { "Save File", "保存文件", "Salva file", "Save File" };
        string[] Save_image = { "Save Image", "保存图像", "Salva immagine", "Save Image" };
        string[] select = { "Select", "选择", "Seleziona", "Select" };
        string[] Short = { "Short", "短路", "Corto", "Short" };
        string[] Split = { "Split", "串绕", "Split", "Split" };
        string[] Status_Log = { "Status Log", "状态日志", "Registro di stato", "Status Log" };
        string[] Test_Name = { "Test Name", "测试名称", "Nome test", "Test Name" };
        string[] Test_Results = { "Test Results", "测试结果", "Risultati test", "Test Results" };
        string[] VOP = { "VOP", "传播速率", "VOP", "VOP" };
        string[] Write_Cable_Tester = { "Write Cable Tester", "写入电缆测试仪", "Scrivi Cable Tester", "Write Cable Tester" };
    }
}
