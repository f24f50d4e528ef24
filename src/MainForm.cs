using dordeRa.Entity;
using dordeRa.Forms;
using dordeRa.Methods;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace dordeRa
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        private List<EntityMethod> ListMethods = new List<EntityMethod>();  //создаём список методов
        private string culture = "ru";                                      //по умолчанию язык и локализация - русская
        /// <summary>
        /// A new id is made on every start unless readConfig loads a stored one.
        /// </summary>
        private string app_id = Guid.NewGuid().ToString();                  //присвоение ID приложению                                              
        /// <summary>
        /// This is replaced in the constructor once the configured culture is known.
        /// </summary>
        private ResourceManager rm_language = new ResourceManager("dordeRa.Localization.Resource_ru", typeof(dordeRa.Resource.Resource_ru).Assembly);   //вытаскивание данных из файлов локализации
        private bool autoBackupBase = true;                                                                                                 //автобэкапа базы по умолчанию true
        private bool windowTop = true;                                                                                                      //окно "поверх всех окон" по умолчанию true
        private bool showLogs = true;                                                                                                       //показать логи по умолчанию true
        //Класс для обновления
        UpdaterService updaterService = new UpdaterService();
        //Класс взаимодействия с базой SqlCE
        SqlCeMethods sqlCeMethods = new SqlCeMethods();
        //Класс бэкапа базы
        Backup backup = new Backup();
        //Класс методов фиксов
        FixMethods fixMethods = new FixMethods();

        public MainForm()
        {
            InitializeComponent();
            // Sets the working directory to the executable's folder, so relative paths no longer
            // depend on where the program was started from.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // readConfig may replace app_id and culture, so it must run before Telemetry is built
            // with app_id and before the language is loaded.
            readConfig();
            telemetry = new Telemetry(app_id);
            // changeCulture must come before ChangeUI, because ChangeUI and refreshMethods read
            // text from rm_language.
            changeCulture(culture);
            ChangeUI(culture);
            //Объявляем метод уведомлений класса обновления
            updaterService.Notify += new UpdaterService.Message(WriteLogs);
            //Объявляем метод уведомлений класса SQLCeMethods
            sqlCeMethods.Notify += new SqlCeMethods.Message(WriteLogs);
            sqlCeMethods.NotifyError += new SqlCeMethods.Message(WriteLogs);
            //Объявляем метод уведомлений класса Backup
            backup.Notify += new Backup.Message(WriteLogs);
            backup.NotifyError += new Backup.Message(WriteLogs);
            //Объявляем метод уведомлений класса FixMethods
            fixMethods.Notify += new FixMethods.Message(WriteLogsText);
            fixMethods.NotifyError += new FixMethods.Message(WriteLogsText);
            // This binds to the telemetry instance made above, so it must come after that line.
            fixMethods.TelemetryNotify += new FixMethods.Telemetry(telemetry.send_telemetry);
            //Проверка обновлений при запуске программы
            Thread CheckUpdate = new Thread(UpdateVersion);
            // The update check runs off the UI thread. Its notifications reach the log through
            // WriteLogs, which marshals them with Invoke.
            CheckUpdate.Start();
        }

        //метод обновления
        async private void UpdateVersion()
        {
            // WriteLogs invokes on the log box, which needs its window: wait until the form shows.
            while (!TextBoxLogs.IsHandleCreated) Thread.Sleep(100);
            await updaterService.CheckUpdate(ConfigurationManager.AppSettings["UpdateUrl"], Application.ProductVersion);
        }

        //проверка обновления
        private void CheckUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Thread CheckUpdate = new Thread(UpdateVersion);
            CheckUpdate.Start();
        }

        /// <summary>
        /// The menu check and autoBackupBase are kept in step. Only the field gates the backup in
        /// Fixupload.
        /// </summary>
        private void autoBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (autoBackupToolStripMenuItem.Checked)
            {
                autoBackupToolStripMenuItem.Checked = false;
                autoBackupBase = false;
            }
            else
            {
                autoBackupToolStripMenuItem.Checked = true;
                autoBackupBase = true;
            }
        }

        //метод для ретранспляции логов из методов класса SQLCeDatabase и Backup
        public void WriteLogs(bool showTime, string tagMessage)
        {
            DateTime dt = DateTime.Now;                                         //берем системное время
            String st = dt.ToString("T", DateTimeFormatInfo.InvariantInfo);       //и его форматируем в строку виде ЧЧ:мм:сс

            // Invoke also works when called from the UI thread, so one path serves both the worker
            // threads and the form. tagMessage is a resource key. GetString returns null for an
            // unknown key, which leaves only the time prefix.
            if (showTime)                                                                                                                                       //показ логов вместе с временем, если showTime true
                TextBoxLogs.Invoke((MethodInvoker)(() => TextBoxLogs.AppendText(st + ": " + rm_language.GetString(tagMessage, CultureInfo.InvariantCulture) + Environment.NewLine)));  //если вызов метода с cross-thread, то делаем его Invoke 
            else                                                                                                                                                //показ логов без времени, если showTime false
                TextBoxLogs.Invoke((MethodInvoker)(() => TextBoxLogs.AppendText(rm_language.GetString(tagMessage, CultureInfo.InvariantCulture) + Environment.NewLine)));                   //если вызов метода с cross-thread, то делаем его Invoke 
        }

        //метод для ретранспляции логов из методов класса FixMethods
        public void WriteLogsText(bool AddTime, string LogsText)
        {
            DateTime dt = DateTime.Now;                                         //берем системное время
            String st = dt.ToString("T", DateTimeFormatInfo.InvariantInfo);       //и его форматируем в строку виде ЧЧ:мм:сс

            // Unlike WriteLogs, LogsText is already-translated text and is printed as given.
            if (AddTime)                                                                                                                                  //добавление времени к тексту логов, если AddTime true
                TextBoxLogs.Invoke((MethodInvoker)(() => TextBoxLogs.AppendText(st + ": " + LogsText + Environment.NewLine)));                             //если вызов метода с cross-thread, то делаем его Invoke 
            else                                                                                                                                          //добавление времени к тексту логов, если AddTime false
                TextBoxLogs.Invoke((MethodInvoker)(() => TextBoxLogs.AppendText(LogsText + Environment.NewLine)));                                         //если вызов метода с cross-thread, то делаем его Invoke 
        }

        //отображать логи или нет
        private void showLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!showLogsToolStripMenuItem.Checked)
            {
                // At 773 the log group, which spans x 332 to 758, is visible. At 331 the form ends
                // just before that group's left edge.
                this.Width = 773;
                showLogsToolStripMenuItem.Checked = true;
            }
            else
            {
                this.Width = 331;
                showLogsToolStripMenuItem.Checked = false;
            }
        }

        //кнопка "Очистить логи"
        private void ButtonCleanLogs_Click(object sender, EventArgs e)
        {
            // Clearing leaves one localized line in the log instead of an empty box.
            TextBoxLogs.Text = rm_language.GetString("ClearLogs", CultureInfo.InvariantCulture) + Environment.NewLine;
        }

        //получаем описание выбранного метода 
        EntityMethod GetDescritionMethod(int Index)
        {
            // This entry, numbered -1, is returned when Index is -1 or matches no method. If
            // several methods share a number, the last one wins.
            EntityMethod tempMethods = new EntityMethod(-1, 0, rm_language.GetString("MethodNotFound", CultureInfo.InvariantCulture), "", "", "", false);    //дефолтовые значения описания, если не управиться найти на какой метод выбрал юзер
            foreach (EntityMethod temp in ListMethods)  //проверка каждого метода: если он есть в cheklistbox
            {
                if (Index == temp.getNumberMethod())    //проверка по индексу
                    tempMethods = temp;                 //если есть - он переписывает описание
            }
            return tempMethods;                         //возвращаем описание метода
        }

        //чеклист, в котором должен быть выбран только 1 метод за раз (запрет выбрать сразу 2 метода)
        private void CheckedListBoxFixQueue_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the clicked item changes state, so CheckedIndices does not
            // yet contain e.Index. Unchecking the others raises ItemCheck again with Unchecked,
            // which does not enter this branch, so at most one item stays checked.
            CheckedListBox clb = sender as CheckedListBox;

            //если мы пытаемся выбрать метод из cheklistbox - снимаем с всех выделений методов в нём
            if (e.NewValue == CheckState.Checked)
            {
                // The indices are walked from a copy: under Mono the collection is live, and
                // unchecking an item while walking it would end the walk with an exception.
                foreach (int index in clb.CheckedIndices.Cast<int>().ToList())
                {
                    if (index != e.Index) { clb.SetItemChecked(index, false); }
                }
            }

            // This resets the description button to its default caption. Otherwise an "open link"
            // state left by another item would carry over, and the next press would open that
            // item's link.
            DiscriptionButton.Text = rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture);
            DiscriptionButton.BackColor = SystemColors.Control;
        }

        //переключение локализации на русский
        private void russiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            culture = "ru";
            russiaToolStripMenuItem.Checked = true;
            englandToolStripMenuItem.Checked = false;
            changeCulture(culture);
            ChangeUI(culture);
        }

        //переключение локализации на английский
        private void englandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            russiaToolStripMenuItem.Checked = false;
            englandToolStripMenuItem.Checked = true;
            culture = "en";
            changeCulture(culture);
            ChangeUI(culture);
        }

        //выбираем и загружаем в память выбранную локализацию национальной культуры
        private void changeCulture(string culture)
        {
            // Any culture other than "ru" or "en" loads the Russian resources.
            switch (culture)
            {
                case "ru":
                    rm_language = new ResourceManager("dordeRa.Localization.Resource_ru", typeof(Resource.Resource_ru).Assembly);
                    break;
                case "en":
                    rm_language = new ResourceManager("dordeRa.Localization.Resource_en", typeof(Resource.Resource_ru).Assembly);
                    break;
                default:
                    rm_language = new ResourceManager("dordeRa.Localization.Resource_ru", typeof(Resource.Resource_ru).Assembly);
                    break;
            }
        }

        //изменение интерфейса на выбранную локализацию для пользователя
        private void ChangeUI(string culture)
        {
            //главное окно
            this.Text = rm_language.GetString("MainformName", CultureInfo.InvariantCulture) + " ver. " + Application.ProductVersion;
            //вкладки правок
            TabFixBase.Text = rm_language.GetString("TabFixBase", CultureInfo.InvariantCulture);
            //текст метки
            LabelPath.Text = rm_language.GetString("LabelPath", CultureInfo.InvariantCulture);
            //название группы выбора пути к базе
            GroupBoxPathBase.Text = rm_language.GetString("GroupBoxPathBase", CultureInfo.InvariantCulture);
            //вкладка вкладкой очереди
            TabFixQueue.Text = rm_language.GetString("TabFixQueue", CultureInfo.InvariantCulture);
            //текст кнопки описания
            DiscriptionButton.Text = rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture);
            //текст кнопки запуска фиксов
            ButtonExecut.Text = rm_language.GetString("ButtonExecut", CultureInfo.InvariantCulture);
            //название группы-поля, в котором будут отображаться логи программы
            GroupBoxLogs.Text = rm_language.GetString("GroupBoxLogs", CultureInfo.InvariantCulture);
            //текст кнопки очистки логов
            ButtonCleanLogs.Text = rm_language.GetString("ButtonCleanLogs", CultureInfo.InvariantCulture);
            //текст чекбокса "поверх все окон"
            topMostToolStripMenuItem.Text = rm_language.GetString("ButtonTopMost", CultureInfo.InvariantCulture);
            //текст чекбокса показа логов программы
            showLogsToolStripMenuItem.Text = rm_language.GetString("ButtonShowLogs", CultureInfo.InvariantCulture);
            //текст чекбокса автобэкапа
            autoBackupToolStripMenuItem.Text = rm_language.GetString("ButtonAutoBackup", CultureInfo.InvariantCulture);
            //текст выпадающего меню настроек программы
            optionsToolStripMenuItem.Text = rm_language.GetString("ButtonOptions", CultureInfo.InvariantCulture);
            //текст выпадающего меню о программе, проверке обновления и сайте dordeRa
            helpToolStripMenuItem.Text = rm_language.GetString("ButtonHelp", CultureInfo.InvariantCulture);
            //текст кнопки проверки обновления
            checkUpdateToolStripMenuItem.Text = rm_language.GetString("ButtonCheckUpdate", CultureInfo.InvariantCulture);
            //текст кнопки перехода на сайт dordeRa
            abouteToolStripMenuItem.Text = rm_language.GetString("ButtonAboute", CultureInfo.InvariantCulture);
            //список доступных фиксов
            refreshMethods(culture);
        }

        //метод обновляет список фиксов в чек-листах
        private void refreshMethods(string culture)
        {
            //очищаем содержимое всего чек-листа
            CheckedListBoxFixQueue.Items.Clear();
            CheckedListBoxFixBase.Items.Clear();
            //загружаем методы в чек-лист из запасника с описаниями
            ListMethods = DiscriptionMethods.AddMethod(culture, rm_language);

            foreach (EntityMethod temp in ListMethods)  //проверка каждого метода: если он есть в cheklistbox
            {
                // Tab index 0 goes to the queue list and 1 to the base list. Methods with any
                // other tab index appear in neither list.
                if (temp.getIndexTabFix() == 0)
                {
                    CheckedListBoxFixQueue.Items.Add(temp.getName(), false);  //добавляем метод
                }
                if (temp.getIndexTabFix() == 1)
                {
                    CheckedListBoxFixBase.Items.Add(temp.getName(), false);  //добавляем метод
                }
            }
        }

        //Кнопка "Выбрать файл к базе"
        private void ButtonOpenBase_Click(object sender, EventArgs e)
        {
            //метод показа выбора файла
            TextBoxPathFile.Text = PathCash();
        }

        //метод показа выбора файла, который вернётся в TextBoxPathFile
        private string PathCash()
        {
            //переменные для отправки необходимого текста из метода
            string pathFront = null;                                                                        //переменная полного пути к файлу
            // The filter text from the resources must be in the "description|pattern" form that
            // OpenFileDialog expects.
            //диалог выбора файла
            using (OpenFileDialog dialog_path = new OpenFileDialog
            {
                //отображение фильтра
                Filter = rm_language.GetString("FilterDialogSdf", CultureInfo.InvariantCulture)
            })
            {
                //проверка на выбор файла
                if (dialog_path.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pathFront = dialog_path.FileName;                                       // полный путь к файлу
                }
            }
            // Returns null on cancel. Assigning null to the text box clears it, and TextChanged
            // then disables Execute.
            return pathFront;
        }

        //метод при нажатии кнопки "Выполнить"
        private void ButtonExecut_Click(object sender, EventArgs e)
        {
            // These four controls stay disabled while the worker thread runs. Fixupload re-enables
            // them on both its normal and its exception path.
            TabControlFixs.Enabled = false;                 //делаем вкладку неактивной
            ButtonExecut.Enabled = false;                   //делаем кнопку "Выполнить" неактивной
            ButtonOpenBase.Enabled = false;                 //делаем кнопку "Выбрать файл базы" неактивной
            TextBoxPathFile.Enabled = false;                //делаем поле выбора файла неактивной от ввода туда значений
            //чтобы утилита нормально работала, фиксы запускаются в отдельном потоке
            Thread Fix = new Thread(Fixupload);
            Fix.Start();
        }

        //окно поверх всех окон
        private void topMostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!topMostToolStripMenuItem.Checked)
            {
                topMostToolStripMenuItem.Checked = true;
                this.TopMost = true;
            }
            else
            {
                topMostToolStripMenuItem.Checked = false;
                this.TopMost = false;
            }     
        }

        //чекбокс активации кнопки "Выполнить" в зависимости от корректного выбора пути к файлу
        bool checkSdf = false;
        //проверка корректности выбранного пути к файлу
        private void TextPathFile_TextChanged(object sender, EventArgs e)
        {
            // ".db" may appear anywhere in the path, not only as its extension. Both tests must
            // pass before GetPathForFile is asked. Its answer is kept in checkSdf for the
            // list-selection handlers.
            if (TextBoxPathFile.Text.IndexOf(".db") != -1 && File.Exists(TextBoxPathFile.Text))
            {
                checkSdf = sqlCeMethods.GetPathForFile(culture, TextBoxPathFile.Text, rm_language);
                ButtonExecut.Enabled = checkSdf;
                WriteLogsText(false, rm_language.GetString("PathFileDb", CultureInfo.InvariantCulture) + TextBoxPathFile.Text);

            }
            else
            {
                ButtonExecut.Enabled = false;
                checkSdf = false;
            }
        }

        //телеметрия
        Telemetry telemetry;

        //главный метод это фиксов
        private void Fixupload()
        {
            //для Invoke определения выбранного метода из меню
            string NameMethods = null;
            //индекс выбранного метода
            int indexListMethod = -1;

            //определение выбранной вкладки для её дальнейшего опроса состояния CheckBox
            int SelectedIndex = -1;
            // Fixupload runs on a worker thread, so the tab index is read on the UI thread through
            // Invoke.
            this.Invoke((MethodInvoker)(() => SelectedIndex = TabControlFixs.SelectedIndex));

            //если индекс = 0, то это будет список добавления методов очереди фронта
            if (SelectedIndex == 0)
            {
                //проверка добавления галочки на метод
                foreach (int i in CheckedListBoxFixQueue.CheckedIndices)
                {
                    if (CheckedListBoxFixQueue.GetItemCheckState(i) == CheckState.Checked)
                    {
                        this.Invoke((MethodInvoker)(() => NameMethods = CheckedListBoxFixQueue.Items[i].ToString()));  //берём название выбранного метода через безопасный кросс-тред
                    }
                }

                //проверка на метод, поиск индекса
                foreach (EntityMethod checkMethods in ListMethods)  //проверка каждого метода 
                {
                    // Methods are matched by their shown name, so names must be unique within the
                    // current language. With duplicates, the last match's number wins. If nothing
                    // matches, indexListMethod stays -1, and FixUpload only logs MethodNotFound.
                    if (checkMethods.getName() == NameMethods)      //проверка по названию
                    {
                        indexListMethod = checkMethods.getNumberMethod();   //выводим индекс метода
                    }
                }
            }

            //если индекс = 1, то это будет список добавления методов основной базы фронта
            if (SelectedIndex == 1)
            {
                //проверка добавления галочки на метод
                foreach (int i in CheckedListBoxFixBase.CheckedIndices)
                {
                    if (CheckedListBoxFixBase.GetItemCheckState(i) == CheckState.Checked)
                    {
                        this.Invoke((MethodInvoker)(() => NameMethods = CheckedListBoxFixBase.Items[i].ToString()));  //берём название выбранного метода через безопасный кросс-тред
                    }
                }

                //проверка на метод, поиск индекса
                foreach (EntityMethod checkMethods in ListMethods)  //проверка каждого метода 
                {
                    if (checkMethods.getName() == NameMethods)      //проверка по названию
                    {
                        indexListMethod = checkMethods.getNumberMethod();   //выводим индекс метода
                    }
                }
            }

            //выбран метод задачи запуска бэкапа
            foreach (EntityMethod checkMethods in ListMethods)
            {
                // The backup runs on the worker thread before the fix, and only when the method's
                // backup flag and the auto-backup option are both set.
                if (checkMethods.getNumberMethod() == indexListMethod && checkMethods.getBackup() && autoBackupBase)
                    backup.createBackupFile(TextBoxPathFile.Text);                                  //запускаем метод автобэкапа
            }

            try
            {
                //фиксы
                this.Invoke((MethodInvoker)(() => WriteLogsText(true, rm_language.GetString("TextStartMethodFix", CultureInfo.InvariantCulture) + NameMethods)));
                //запуск метода FixUpload
                FixUpload(indexListMethod);
                //разблокируем UI
                this.Invoke((MethodInvoker)(() => { TabControlFixs.Enabled = true; ButtonExecut.Enabled = true; ButtonOpenBase.Enabled = true; TextBoxPathFile.Enabled = true; }));
            }
            catch (Exception e)
            {
                //пишем в класс логов, что был критический сбой в программе
                this.Invoke((MethodInvoker)(() => WriteLogsText(true, rm_language.GetString("TextErrorMethodFix", CultureInfo.InvariantCulture) + e.Message)));
                //разблокируем UI
                this.Invoke((MethodInvoker)(() => { TabControlFixs.Enabled = true; ButtonExecut.Enabled = true; ButtonOpenBase.Enabled = true; TextBoxPathFile.Enabled = true; }));
            }

            // Forces a collection after each fix, once the UI is unlocked.
            GC.Collect();
        }

        //метод вывода описания в описание метода
        private void DiscriptionButton_Click(object sender, EventArgs e)
        {
            //determine method fix
            int indexListMethod = -1;
            int selectedTab = TabControlFixs.SelectedIndex;
            string NameMethods = null;
            if (selectedTab == 0)
            {
                foreach (int i in CheckedListBoxFixQueue.CheckedIndices)
                {
                    if (CheckedListBoxFixQueue.GetItemCheckState(i) == CheckState.Checked)
                    {
                        this.Invoke((MethodInvoker)(() => NameMethods = CheckedListBoxFixQueue.Items[i].ToString()));  //берём название выбранного метода
                    }
                }

                //проверка на метод, поиск индекса
                foreach (EntityMethod checkMethods in ListMethods)  //проверка каждого метода 
                {
                    if (checkMethods.getName() == NameMethods)          //проверка по названию
                    {
                        indexListMethod = checkMethods.getNumberMethod();   //выводим индекс метода
                    }
                }
            }

            if (selectedTab == 1)
            {
                foreach (int i in CheckedListBoxFixBase.CheckedIndices)
                {
                    if (CheckedListBoxFixBase.GetItemCheckState(i) == CheckState.Checked)
                    {
                        this.Invoke((MethodInvoker)(() => NameMethods = CheckedListBoxFixBase.Items[i].ToString()));  //берём название выбранного метода
                    }
                }

                //проверка на метод, поиск индекса
                foreach (EntityMethod checkMethods in ListMethods)  //проверка каждого метода 
                {
                    if (checkMethods.getName() == NameMethods)          //проверка по названию
                    {
                        indexListMethod = checkMethods.getNumberMethod();   //выводим индекс метода
                    }
                }
            }

            EntityMethod tempMethod = GetDescritionMethod(indexListMethod);      //вывод в описание выбранного метода
            // The button's caption holds its state. At the default caption a press logs the
            // description, and if the method has a link, it switches to the open caption. At any
            // other caption a press opens the link and resets. ChangeUI, both ItemCheck handlers
            // and a change of tab also reset it, which cancels a pending open.
            if (DiscriptionButton.Text == rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture))
            {
                WriteLogsText(true, rm_language.GetString("TextDiscriptionMethod", CultureInfo.InvariantCulture));
                WriteLogsText(false, tempMethod.getName());
                WriteLogsText(false, "------------------------------------------------------------------------------------------------");
                if (tempMethod.getDiscriptionError() != "")
                {
                    WriteLogsText(false, rm_language.GetString("TextErrorFormat", CultureInfo.InvariantCulture) + Environment.NewLine);
                    WriteLogsText(false, tempMethod.getDiscriptionError());
                    WriteLogsText(false, "------------------------------------------------------------------------------------------------");
                }
                if (tempMethod.getDiscriptionFix() != "")
                {
                    WriteLogsText(false, rm_language.GetString("TextDiscriptionFix", CultureInfo.InvariantCulture) + Environment.NewLine);
                    WriteLogsText(false, tempMethod.getDiscriptionFix());
                    WriteLogsText(false, "------------------------------------------------------------------------------------------------");
                }
                if (tempMethod.getUrlMethod() != "")
                {
                    DiscriptionButton.Text = rm_language.GetString("TextOpen", CultureInfo.InvariantCulture);
                    DiscriptionButton.BackColor = Color.LawnGreen;
                }
            }
            else
            {
                // Under .NET Framework, Process.Start with a link opens it in the default browser
                // through the shell; OpenLink hands it to xdg-open under Mono on Linux.
                OpenLink(tempMethod.getUrlMethod());
                DiscriptionButton.Text = rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture);
                DiscriptionButton.BackColor = SystemColors.Control;
            }
        }

        //метод фиксов
        public void FixUpload(int Index)
        {
            //определение пути к базе
            string new_PathDB = TextBoxPathFile.Text;

            // The case numbers are the method numbers from DiscriptionMethods. The telemetry tag
            // is the number plus one up to case 10 ("job1" for 0, "job11" for 10), then "job13",
            // "job14" and "job15" for 12, 14 and 15. Numbers with no case, such as 11 and 13, do
            // nothing and write no log line.
            switch (Index)
            {
                case -1:
                    WriteLogsText(true, rm_language.GetString("MethodNotFound", CultureInfo.InvariantCulture));
                    break;
                #region FixFrQueue - методы для правки очереди фронта
                case 0:                         //очистить длинный SessionId
                    telemetry.send_telemetry("job1", "1");
                    string tempsessionId = null;
                    using (FormGetGUID returnSessionId = new FormGetGUID(culture, rm_language))
                    {
                        // Invoke is synchronous, so the worker waits here until the dialog closes.
                        // The dialog is created on the UI thread with this form as owner. On
                        // cancel, tempsessionId stays null and Job1 still runs with it.
                        this.Invoke((MethodInvoker)(() => { returnSessionId.Owner = this; if (returnSessionId.ShowDialog() == System.Windows.Forms.DialogResult.OK) tempsessionId = returnSessionId.TextBoxGetGUID.Text; }));
                        fixMethods.Job1(culture, new_PathDB, tempsessionId, rm_language);
                    }
                    break;
                case 1:                         //сбросить состояния ошибок
                    telemetry.send_telemetry("job2", "1");
                    fixMethods.Job2(culture, new_PathDB, rm_language);
                    break;
                case 2:                         //сбросить дату операционного дня
                    telemetry.send_telemetry("job3", "1");
                    string oldDate = null;
                    string newDate = null;
                    using (FormChangeDate returnDates = new FormChangeDate(culture, rm_language))
                    {
                        this.Invoke((MethodInvoker)(() => { returnDates.Owner = this; if (returnDates.ShowDialog() == System.Windows.Forms.DialogResult.OK) { oldDate = returnDates.TextBoxOldDate.Text; newDate = returnDates.TextBoxNewDate.Text; } }));
                        fixMethods.Job3(culture, new_PathDB, oldDate, newDate, rm_language);
                    }
                    break;
                case 3:                         //сбросить время операционного дня
                    telemetry.send_telemetry("job4", "1");
                    string oldNumber = null;
                    string newNumber = null;
                    using (FormGetOldAndNewNumbers returnNumbers = new FormGetOldAndNewNumbers(culture, rm_language))
                    {
                        // The dialog values are cut at the first comma or dot, so "12.5" becomes
                        // "12" and "3,0" becomes "3". Empty text stays "". If the dialog is
                        // cancelled, both values stay null and Job4 is still called.
                        this.Invoke((MethodInvoker)(() => { returnNumbers.Owner = this; if (returnNumbers.ShowDialog() == System.Windows.Forms.DialogResult.OK) { oldNumber = returnNumbers.TextBoxOldNumber.Text; newNumber = returnNumbers.TextBoxNewNumber.Text; string[] returnOldNumber = oldNumber.Split(new char[] { ',', '.' }); oldNumber = returnOldNumber[0]; string[] returnNewNumber = newNumber.Split(new char[] { ',', '.' }); newNumber = returnNewNumber[0]; } }));
                        fixMethods.Job4(culture, new_PathDB, oldNumber, newNumber, rm_language);
                    }
                    break;
                case 4:                         //очистить данные лицензии
                    telemetry.send_telemetry("job5", "1");
                    fixMethods.Job5(culture, new_PathDB, rm_language);
                    break;
                case 5:                         //Удалить элементы очереди фронта
                    telemetry.send_telemetry("job6", "1");
                    fixMethods.Job6(culture, new_PathDB, rm_language);
                    break;
                case 6:                         //Удалить чеки из очереди
                    telemetry.send_telemetry("job7", "1");
                    fixMethods.Job7(culture, new_PathDB, rm_language);
                    break;
                case 7:                         //удалить SyncState
                    telemetry.send_telemetry("job8", "1");
                    fixMethods.Job8(culture, new_PathDB, rm_language);
                    break;
                case 8:                         //выполнить скрипт передачи данных из ст.базы
                    telemetry.send_telemetry("job9", "1");
                    string OldDB = null;
                    using (FormGetPathOldDB returnOldDB = new FormGetPathOldDB(culture, rm_language))
                    {
                        this.Invoke((MethodInvoker)(() => { returnOldDB.Owner = this; if (returnOldDB.ShowDialog() == System.Windows.Forms.DialogResult.OK) { OldDB = returnOldDB.TextBoxGetPath.Text; } }));
                    }
                    // The path is read before the dialog is disposed. If it was cancelled, OldDB
                    // is null and Job9 still runs.
                    fixMethods.Job9(culture, new_PathDB, OldDB, rm_language);
                    break;
                case 9:                         //удалить незакрытую кассовую смену
                    telemetry.send_telemetry("job10", "1");
                    fixMethods.Job10(culture, new_PathDB, rm_language);
                    break;
                case 10:                        //сбросить базу к заводским настройкам
                    telemetry.send_telemetry("job11", "1");
                    fixMethods.Job11(culture, new_PathDB, rm_language);
                    // After the reset, the file is validated again. The result only updates
                    // checkSdf, which gates Execute on the next list selection, not right away.
                    checkSdf = sqlCeMethods.GetPathForFile(culture, TextBoxPathFile.Text, rm_language);
                    break;
                case 12:                        //выполнить sql-запрос для удаления строк и таблиц
                    telemetry.send_telemetry("job13", "1");
                    string tag = "";
                    int length = 1000;
                    using (FormGetTagAndLength returnTagAndLength = new FormGetTagAndLength(culture, rm_language))
                    {
                        // A non-numeric length makes Convert.ToInt32 throw inside Invoke. Invoke
                        // rethrows it on the worker thread, where Fixupload's catch logs it.
                        this.Invoke((MethodInvoker)(() => { returnTagAndLength.Owner = this.Owner; if (returnTagAndLength.ShowDialog() == System.Windows.Forms.DialogResult.OK) { tag = returnTagAndLength.textBoxTag.Text; length = Convert.ToInt32(returnTagAndLength.textBoxLength.Text); } }));
                    }
                    // Job13 runs only with a non-empty tag. A cancelled dialog leaves tag as "",
                    // so the default length of 1000 is then never used.
                    if (tag != "" && tag != null)
                        fixMethods.Job13(culture, new_PathDB, rm_language, tag, length);
                    break;
                case 14:                        //выполнить sql-запрос для удаление Menuitem
                    telemetry.send_telemetry("job14", "1");
                    fixMethods.Job14(culture, new_PathDB, rm_language);
                    break;
                case 15:                        //выполнить sql-запрос для удаление чеков
                    telemetry.send_telemetry("job15", "1");
                    fixMethods.Job15(culture, new_PathDB, rm_language);
                    break;
                #endregion
            }
        }

        //чек-лист основного фронта
        private void CheckedListBoxFixBase_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox clb = sender as CheckedListBox;

            //если мы пытаемся выбрать метод из cheklistbox - снимаем с всех выделений методов в нём
            if (e.NewValue == CheckState.Checked)
            {
                foreach (int index in clb.CheckedIndices.Cast<int>().ToList())
                {
                    if (index != e.Index) { clb.SetItemChecked(index, false); }
                }
            }

            DiscriptionButton.Text = rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture);
            DiscriptionButton.BackColor = SystemColors.Control;
        }

        //смена вкладок с разрешением запуска фиксов только при выбранном правильном пути приложения. Чекбокс активируется только при корректном выборе пути и локализации данных SqlCe
        private void CheckedListBoxFixQueue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In the queue list, Execute follows only the last validation result of the selected
            // path.
            ButtonExecut.Enabled = checkSdf;
        }

        private void CheckedListBoxFixBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In the base list, Execute is enabled without checkSdf when the path contains ".sdf",
            // the file exists and the second item (index 1) is selected. Any other case falls back
            // to checkSdf.
            if (TextBoxPathFile.Text.IndexOf(".sdf") != -1 && File.Exists(TextBoxPathFile.Text) && CheckedListBoxFixBase.SelectedIndex == 1)
                ButtonExecut.Enabled = true;
            else
                ButtonExecut.Enabled = checkSdf;
        }

        // A change of tab cancels a pending open, so the link of a method on the other tab, or an
        // empty one, is never opened.
        private void TabControlFixs_SelectedIndexChanged(object sender, EventArgs e)
        {
            DiscriptionButton.Text = rm_language.GetString("DiscriptionButton", CultureInfo.InvariantCulture);
            DiscriptionButton.BackColor = SystemColors.Control;
        }

        //открываем страницу о программе
        private void abouteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //отображаем страницу на основе выбранной локализации
            OpenLink(LocalizationUrl.getTextUrliikoForntTools(culture));
        }

        // Mono on Linux does not open a link given to Process.Start, so there it goes to xdg-open.
        private static void OpenLink(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", url);
            else
                Process.Start(url);
        }

        //вывод списка изменений
        private void changelogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The changelog text is shown in the current language.
            WriteLogsText(true, ChangeLog.getChangeLog(culture));
        }
        
        //читаем конфиг при запуске
        private void readConfig()
        {
            //путь к папке AppData и к необходимому файлу конфига
            string Data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string Tools = @"FrontTools";
            string ProgramAppData = @"FrontTools";

            string fileNameLocalization = @"localization";
            string fileNameConfig = @"config.cfg";

            // For example, pathLocalization is AppData\FrontTools\FrontTools and pathConfig is
            // AppData\FrontTools.
            string pathLocalization = Path.GetFullPath(Path.Combine(Data, Tools, ProgramAppData));
            string pathConfig = Path.GetFullPath(Path.Combine(Data, Tools));
            try
            {

                //если файл localization существует, то сделаем загрузку из него языка и упразднения файла
                if (File.Exists(pathLocalization + "/" + fileNameLocalization))
                {
                    //переименовывание файла для новой версии программы
                    using (FileStream fstream = File.OpenRead(pathLocalization + "/" + fileNameLocalization))    //открываем файл 
                    {
                        byte[] array = new byte[fstream.Length];    //временный массив для считывания файла
                        fstream.Read(array, 0, array.Length);       //считываем весь файл сразу
                        // Encoding.Default is the system ANSI code page. The text must equal "ru"
                        // or "en" exactly, so a trailing newline or a byte order mark keeps the
                        // default culture.
                        string textFromFile = Encoding.Default.GetString(array);    //перевод в текст
                        if (textFromFile == "ru" || textFromFile == "en")           //если в файле согласованные локализации, которые имеются у меня в наличии
                            culture = textFromFile;                                 //присваиваем их
                    }
                    // The whole nested folder is removed recursively, so the old localization file
                    // is read only once. From then on config.cfg, written on closing, is used.
                    Directory.Delete(pathLocalization, true);        //удаляем старую папку
                    if (culture == "ru")                                //определяем, какой язык прочитался
                    {
                        russiaToolStripMenuItem.Checked = true;
                        englandToolStripMenuItem.Checked = false;
                    }
                    else
                    {
                        russiaToolStripMenuItem.Checked = false;
                        englandToolStripMenuItem.Checked = true;
                    }
                }
                else if (File.Exists(pathConfig + "/" + fileNameConfig))
                {
                    using (FileStream fstream = File.OpenRead(pathConfig + "/" + fileNameConfig))     //открываем файл config.cfg
                    {
                        byte[] array = new byte[fstream.Length];                        //временный массив для считывания файла
                        fstream.Read(array, 0, array.Length);                           //считываем весь файл сразу
                        string textFromFile = Encoding.Default.GetString(array);        //перевод в текст
                        XmlDocument xDoc = new XmlDocument();                           //создаём новый экземпляр формата xml
                        xDoc.XmlResolver = null;                                        //без загрузки внешних сущностей
                        xDoc.LoadXml(textFromFile);                                     //извлекём текст из файла
                        foreach (XmlElement xRoot in xDoc)
                        {
                            foreach (XmlNode xnode in xRoot.ChildNodes)
                            {
                                // An id found in the config replaces the fresh GUID, so telemetry
                                // keeps one id across runs.
                                if (xnode.Name == "id") app_id = xnode.InnerText;                                   //для опроса ID пользователя
                                if (xnode.Name == "culture") culture = xnode.InnerText;                             //для опроса языка выбранного пользователем
                                // Only the exact text "False" turns this off, which is what
                                // bool-to-string conversion produces in saveConfig. Any other
                                // value keeps the default of true.
                                if (xnode.Name == "windowTop" && xnode.InnerText == "False")
                                {
                                    this.TopMost = false;
                                    topMostToolStripMenuItem.Checked = this.TopMost;
                                }
                                if (xnode.Name == "showLogs" && xnode.InnerText == "False")
                                {
                                    showLogs = false;
                                    if (showLogs)
                                    {
                                        this.Width = 773;
                                        showLogsToolStripMenuItem.Checked = true;
                                    }
                                    else
                                    {
                                        this.Width = 331;
                                        showLogsToolStripMenuItem.Checked = false;
                                    }
                                }
                            }
                        }
                    }

                    // Any culture value other than "ru" checks the English menu item.
                    if (culture == "ru")
                    {
                        russiaToolStripMenuItem.Checked = true;
                        englandToolStripMenuItem.Checked = false;
                    }
                    else
                    {
                        russiaToolStripMenuItem.Checked = false;
                        englandToolStripMenuItem.Checked = true;
                    }
                }
            }
            catch (Exception)   //если конфиг не удалось прочитать, то создаём новый конфиг
            {
                // Any failure above (missing file, bad XML, failed delete) lands here. Defaults
                // are then rebuilt from the OS culture: "ru-RU" gives Russian and everything else
                // English.
                Directory.CreateDirectory(Data);                                                            //создаём папку AppData
                Directory.CreateDirectory(Data + "/" + Tools);                                              //создаём папку FrontTools
                if (CultureInfo.CurrentCulture.Name == "ru-RU")                                             //если язык пользователя русский, то
                {
                    culture = "ru";                                                                         //прописываем в переменную русский
                    russiaToolStripMenuItem.Checked = true;
                    englandToolStripMenuItem.Checked = false;
                }
                else                                                                                        //если язык пользователя любой другой, то прописываем английский язык
                {
                    culture = "en";
                    russiaToolStripMenuItem.Checked = false;
                    englandToolStripMenuItem.Checked = true;
                }
                using (FileStream fstream = new FileStream(pathConfig + "/" + fileNameConfig, FileMode.Create))  //создаём или перезаписываем конфигурационный файл
                {
                    string temp = "<r><id>" + app_id + "</id><culture>" + culture + "</culture><autobackup>true</autobackup><windowTop>true</windowTop><showLogs>true</showLogs></r>";
                    byte[] array = Encoding.Default.GetBytes(temp);
                    fstream.Write(array, 0, array.Length);
                }
                if (culture == "ru")
                {
                    russiaToolStripMenuItem.Checked = true;
                    englandToolStripMenuItem.Checked = false;
                }
                else
                {
                    russiaToolStripMenuItem.Checked = false;
                    englandToolStripMenuItem.Checked = true;
                }
            }
        }

        //сохраняем конфиг при закрытии программы
        private void saveConfig()
        {
            //путь к папке AppData и к необходимому файлу конфига
            string Data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string Tools = @"FrontTools";
            string fileNameConfig = @"config.cfg";
            string pathConfig = Path.GetFullPath(Path.Combine(Data, Tools));

            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Data + "/" + Tools);                  //создаём папку FrontTools
            // Both bools are turned into "True" or "False" by string concatenation. readConfig
            // compares them case-sensitively.
            string temp = "<r><id>" + app_id + "</id><culture>" + culture + "</culture><windowTop>" + this.TopMost + "</windowTop><showLogs>" + showLogsToolStripMenuItem.Checked + "</showLogs></r>";
            byte[] array = Encoding.Default.GetBytes(temp);                 //проверка существует ли старый конфиг
            if (File.Exists(pathConfig + "/" + fileNameConfig))             //если существует, то перезаписываем его
            {
                using (FileStream fstream = new FileStream(pathConfig + "/" + fileNameConfig, FileMode.Truncate))  //перезаписываем конфигурационный файл
                {
                    fstream.Write(array, 0, array.Length);
                }
            }
            else                                                            //если не существует, то создаём его
            {
                using (FileStream fstream = new FileStream(pathConfig + "/" + fileNameConfig, FileMode.CreateNew))  //создаём новый конфигурационный файл
                {
                    fstream.Write(array, 0, array.Length);
                }
            }
        }

        //если закрывают программу, то он сохраняет конфиг
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The config is written on every close, including after a run where reading it failed.
            saveConfig();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
