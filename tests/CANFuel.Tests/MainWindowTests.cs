/*
 * Tests the main window with no device attached: loading the parameter database from
 * def_params.xml, showing and keeping the port from settings.xml, building the parameter table,
 * saving and loading table files, editing the database in its dialog, and exiting. Each Harness
 * works in a fresh temporary folder with no settings.xml and, unless built with false, a copy of
 * def_params.xml. Every such test therefore starts from the same five database entries. Most tests
 * compare h.Messages as a whole, so any extra or missing message box fails them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CAN_расходомер;
using Xunit;

namespace CANFuel.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The names in the copied def_params.xml, in file order; the indexes passed to Harness.Add
        /// pick from this order. Added rows get the smallest free ID counting from 1 and a timeout
        /// of 1000, so adding entries 0, 1 and 2 gives the rows "name;1;1000", "name;2;1000" and
        /// "name;3;1000".
        /// </summary>
        private static readonly string[] Database = { "Обороты двигателя", "Мгновенный расход топлива",
            "Уровень топлива", "Температура охлаждающей жидкости", "Общий расход топлива" };

        private static string[] Names(CAN_расходомер.CANFuel form)
        {
            return Harness.List(form).Items.Cast<string>().ToArray();
        }

        private static string StatusPort(CAN_расходомер.CANFuel form)
        {
            return ((ToolStripStatusLabel)Harness.Field(form, "lbStatusPort")).Text;
        }

        /// <summary>
        /// Reads the database as a CANParameters object holding the list, the form the window
        /// writes the file back in.
        /// </summary>
        private static List<J1939Parameter> Saved()
        {
            return Parameters.LoadSettings<CANParameters>("def_params.xml").ParametersList;
        }

        [Fact]
        public void Start_ShowsDatabaseAndSavedPort()
        {
            using (var h = new Harness())
            {
                // Written before Start so the Load handler finds a saved port; no device is
                // opened, so the path need not exist.
                Parameters.SaveSettings("settings.xml", new SavedSettings { Port = "/dev/ttyS7" });
                var form = h.Start();

                Assert.Equal(Database, Names(form));
                Assert.Equal("Порт: /dev/ttyS7", StatusPort(form));
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void Start_BareListDatabase_IsLoadedAndRewritten()
        {
            using (var h = new Harness(false))
            {
                var list = new List<J1939Parameter>
                {
                    new J1939Parameter { Name = "A", PGN = 1, ByteNum = 1, ByteCnt = 1, Coeff = 1 },
                    new J1939Parameter { Name = "B", PGN = 2, ByteNum = 2, ByteCnt = 2, Coeff = 2 }
                };
                // The file holds a bare XML list, not a CANParameters object. The window still
                // loads both names and rewrites the file during start, which is why Saved can read
                // it right away.
                using (var file = File.Create("def_params.xml"))
                    new XmlSerializer(typeof(List<J1939Parameter>)).Serialize(file, list);
                var form = h.Start();

                Assert.Equal(new[] { "A", "B" }, Names(form));
                Assert.Equal(new[] { "A", "B" }, Saved().Select(p => p.Name));
            }
        }

        [Fact]
        public void Start_MissingDatabase_ShowsErrorAndOpens()
        {
            using (var h = new Harness(false))
            {
                var form = h.Start();

                // Without def_params.xml, start shows exactly one message box naming the file and
                // then opens anyway with an empty list. No settings.xml exists either, so the port
                // label holds only its prefix.
                Assert.Contains("def_params.xml", Assert.Single(h.Messages));
                Assert.True(form.Visible);
                Assert.Empty(Names(form));
                Assert.Equal("Порт: ", StatusPort(form));
            }
        }

        [Fact]
        public void ChosenPort_IsShownAndKeptAfterRestart_CancelKeepsIt()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                // The script answers the port dialog; OK takes the typed path.
                h.Script = dialog =>
                {
                    ((ComboBox)Harness.Field(dialog, "cbPort")).Text = "/tmp/pty-A";
                    ((Button)Harness.Field(dialog, "btOK")).PerformClick();
                };
                Harness.Click(form, "mbPort_Click");
                Assert.Equal("Порт: /tmp/pty-A", StatusPort(form));

                // Cancel keeps the earlier port even though the combo box text was changed.
                h.Script = dialog =>
                {
                    ((ComboBox)Harness.Field(dialog, "cbPort")).Text = "/dev/ttyS0";
                    ((Button)Harness.Field(dialog, "btCancel")).PerformClick();
                };
                Harness.Click(form, "mbPort_Click");
                Assert.Equal("Порт: /tmp/pty-A", StatusPort(form));

                // Closing writes settings.xml with the chosen port and writes def_params.xml in
                // the CANParameters form. A second window started in the same folder shows the
                // port again.
                form.Close();
                Assert.Equal("/tmp/pty-A", Parameters.LoadSettings<SavedSettings>("settings.xml").Port);
                Assert.Equal(Database, Saved().Select(p => p.Name));
                Assert.Equal("Порт: /tmp/pty-A", StatusPort(h.Start()));
            }
        }

        [Fact]
        public void AddParameter_TakesSmallestFreeIdAndRefusesRepeats()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                // Entries 0, 1 and 2 get IDs 1, 2 and 3. Deleting the first row frees ID 1, so
                // entry 3 takes ID 1 rather than 4. Adding entry 1 a second time is refused as a
                // repeat, and clicking add with nothing selected is refused as well.
                Harness.Add(form, 0, 1, 2);
                Harness.Grid(form).CurrentCell = Harness.Grid(form).Rows[0].Cells[0];
                Harness.Click(form, "btDeleteParameter_Click");
                Harness.Add(form, 3, 1);
                Harness.List(form).ClearSelected();
                Harness.Click(form, "btAddParameter_Click");

                Assert.Equal(new[] { Database[1] + ";2;1000", Database[2] + ";3;1000", Database[3] + ";1;1000" }, Harness.Rows(form));
                Assert.Equal(new[] { "Параметр уже добавлен", "Параметр не выбран" }, h.Messages);
                // The first stored table entry must convert to a J1939Parameter that is not null.
                var added = ((J1939ParametersList)Harness.Field(form, "ExtParametersList")).ExtParameters[0];
                Assert.True(added != null && null != (J1939Parameter)added);
            }
        }

        [Fact]
        public void AddParameter_StopsAtTableMaximum()
        {
            using (var h = new Harness(false))
            {
                // 33 entries with PGNs 1 to 33, one more than the table accepts.
                var list = Enumerable.Range(1, 33).Select(i => new J1939Parameter { Name = "P" + i, PGN = (ushort)i }).ToList();
                Parameters.SaveSettings("def_params.xml", new CANParameters { ParametersList = list });
                var form = h.Start();
                // The table holds at most 32 rows. The 33rd add shows the maximum message once and
                // leaves the last row as P32 with ID 32.
                Harness.Add(form, Enumerable.Range(0, 33).ToArray());

                Assert.Equal(32, Harness.Rows(form).Length);
                Assert.Equal("P32;32;1000", Harness.Rows(form)[31]);
                Assert.Equal(new[] { "Достигнут максимум количества параметров" }, h.Messages);
            }
        }

        [Fact]
        public void EditCell_SetsIdAndTimeout_RefusesBadValue()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                Harness.Add(form, 0);
                var grid = Harness.Grid(form);
                // Column 1 holds the ID and column 2 the timeout. The text "abc" fails and shows
                // the message, and CancelEdit drops it from the cell editor, so the stored timeout
                // stays 2500.
                Harness.Edit(grid, 0, 1, "7");
                Harness.Edit(grid, 0, 2, "2500");
                Harness.Edit(grid, 0, 2, "abc");
                grid.CancelEdit();

                var parameter = ((J1939ParametersList)Harness.Field(form, "ExtParametersList")).ExtParameters.Single();
                Assert.Equal(7, parameter.ID);
                Assert.Equal(2500u, parameter.Timeout);
                Assert.Equal(new[] { "Введите корректное значение" }, h.Messages);
            }
        }

        [Fact]
        public void DeleteRow_AndDeleteAll()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                // Deleting from an empty table asks for a row. Removing the middle row leaves IDs
                // 1 and 3 without renumbering, and the stored list drops the same entry.
                Harness.Click(form, "btDeleteParameter_Click");
                Harness.Add(form, 0, 1, 2);
                Harness.Grid(form).CurrentCell = Harness.Grid(form).Rows[1].Cells[0];
                Harness.Click(form, "btDeleteParameter_Click");

                Assert.Equal(new[] { "Выберите строку для удаления" }, h.Messages);
                Assert.Equal(new[] { Database[0] + ";1;1000", Database[2] + ";3;1000" }, Harness.Rows(form));
                var list = (J1939ParametersList)Harness.Field(form, "ExtParametersList");
                Assert.Equal(new[] { Database[0], Database[2] }, list.ExtParameters.Select(p => p.Name));

                Harness.Click(form, "btDeleteAll_Click");
                Assert.Empty(Harness.Rows(form));
                Assert.Equal(0, ((J1939ParametersList)Harness.Field(form, "ExtParametersList")).Count);
            }
        }

        [Fact]
        public void TableFile_SavedAndLoaded_NamedFromDatabase()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                h.FileName = Path.Combine(h.Folder, "table.xml");
                // Saving while the table is empty shows "Таблица параметров пуста", the only
                // message box in this test.
                Harness.Click(form, "mbWrite_Click");
                // Entries 4 and 2 get IDs 1 and 2, and the second row gets timeout 300.
                Harness.Add(form, 4, 2);
                Harness.Edit(Harness.Grid(form), 1, 2, "300");
                Harness.Click(form, "mbWrite_Click");
                var serializer = new XmlSerializer(typeof(J1939ExtParameter[]));
                J1939ExtParameter[] saved;
                using (var file = File.OpenRead(h.FileName))
                    saved = (J1939ExtParameter[])serializer.Deserialize(file);
                // Every name in the saved file is replaced with "x", and the result is written to
                // a new file that the read dialog then receives.
                foreach (var parameter in saved)
                    parameter.Name = "x";
                h.FileName = Path.Combine(h.Folder, "renamed.xml");
                using (var file = File.Create(h.FileName))
                    serializer.Serialize(file, saved);

                Harness.Click(form, "btDeleteAll_Click");
                Harness.Click(form, "mbRead_Click");

                Assert.Equal(new[] { "Таблица параметров пуста" }, h.Messages);
                // The loaded rows keep the IDs and timeouts from the file, but their names come
                // from the database, not from the "x" stored in it.
                Assert.Equal(new[] { Database[4] + ";1;1000", Database[2] + ";2;300" }, Harness.Rows(form));
            }
        }

        [Fact]
        public void TakeBack_UnknownTableParameter_IsAddedAndSavedAtClose()
        {
            using (var h = new Harness())
            {
                // A parameter whose values match no database entry, stored alone in a table file.
                var unknown = new J1939ExtParameter { Name = "Скорость", PGN = 65265, ByteNum = 2, ByteCnt = 2, Coeff = 0.00390625f, ID = 5, Timeout = 500 };
                h.FileName = Path.Combine(h.Folder, "table.xml");
                using (var file = File.Create(h.FileName))
                    new XmlSerializer(typeof(J1939ExtParameter[])).Serialize(file, new[] { unknown });
                var form = h.Start();
                // With no table row selected yet, the transfer is refused.
                Harness.Click(form, "btGetParameter_Click");
                Harness.Click(form, "mbRead_Click");
                Harness.Grid(form).CurrentCell = Harness.Grid(form).Rows[0].Cells[0];
                // The row read from the file is appended to the database list as "--Неизвестен--",
                // and the second transfer is refused because that entry now exists.
                Harness.Click(form, "btGetParameter_Click");
                Harness.Click(form, "btGetParameter_Click");

                Assert.Equal(new[] { "Выберите параметр для переноса", "Выбранный параметр уже существует" }, h.Messages);
                Assert.Equal(Database.Concat(new[] { "--Неизвестен--" }), Names(form));
                // The new entry survives only because closing writes the database: the restarted
                // window lists six names, and the sixth has PGN 65265.
                form.Close();
                var restarted = h.Start();
                Assert.Equal(6, Names(restarted).Length);
                Assert.Equal(65265, ((List<J1939Parameter>)Harness.Field(restarted, "ParametersList"))[5].PGN);
            }
        }

        [Fact]
        public void DatabaseDialog_EditsListFileAndTableNames_CancelChangesNothing()
        {
            using (var h = new Harness())
            {
                var form = h.Start();
                // Table rows with IDs 1 and 2 are made first to show how database edits reach
                // them.
                Harness.Add(form, 0, 1);
                h.Script = dialog =>
                {
                    var grid = Harness.Grid(dialog);
                    // Column 4 holds the coefficient and column 1 the PGN. "abc" in column 1 is
                    // refused with the one message and then cancelled.
                    Harness.Edit(grid, 0, 4, "0.25");
                    Harness.Edit(grid, 1, 1, "abc");
                    grid.CancelEdit();
                    // Deleting the fifth entry, adding a blank one and naming it leaves five
                    // entries again, with "Новый" last.
                    grid.CurrentCell = grid.Rows[4].Cells[0];
                    Harness.Click(dialog, "btDelete_Click");
                    Harness.Click(dialog, "btAdd_Click");
                    Harness.Edit(grid, 4, 0, "Новый");
                    Harness.Edit(grid, 4, 1, "65265");
                    ((Button)Harness.Field(dialog, "btOK")).PerformClick();
                };
                Harness.Click(form, "btParametersConfig_Click");

                var expected = Database.Take(4).Concat(new[] { "Новый" }).ToArray();
                Assert.Equal(new[] { "Введите корректное значение" }, h.Messages);
                Assert.Equal(expected, Names(form));
                // The first table row no longer matches its changed database entry and shows
                // "--Неизвестен--"; the second row still takes its name from the database.
                Assert.Equal(new[] { "--Неизвестен--;1;1000", Database[1] + ";2;1000" }, Harness.Rows(form));
                List<J1939Parameter> written;
                // After this dialog's OK, the file is read back as a bare List<J1939Parameter>.
                using (var file = File.OpenRead("def_params.xml"))
                    written = (List<J1939Parameter>)new XmlSerializer(typeof(List<J1939Parameter>)).Deserialize(file);
                Assert.Equal(expected, written.Select(p => p.Name));
                Assert.Equal(0.25f, written[0].Coeff);
                Assert.Equal(65265, written[4].PGN);

                // Cancel after a delete leaves the database list as the OK run left it.
                h.Script = dialog =>
                {
                    Harness.Click(dialog, "btDelete_Click");
                    ((Button)Harness.Field(dialog, "btCancel")).PerformClick();
                };
                Harness.Click(form, "btParametersConfig_Click");
                Assert.Equal(expected, Names(form));
            }
        }

        [Fact]
        public void Exit_EndsTheProgram()
        {
            using (new Harness())
            {
                // The window is not opened through Harness.Start here, so that Application.Run can
                // give it a real message loop.
                var form = new CAN_расходомер.CANFuel();
                // This is the Windows Forms timer, so its Tick runs on the loop inside
                // Application.Run. It stops itself so the exit item is clicked once.
                var timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    timer.Stop();
                    ((ToolStripMenuItem)Harness.Field(form, "mbExit")).PerformClick();
                };
                timer.Start();
                Application.Run(form);

                // Exit disposed the window and wrote settings.xml, which the fresh folder did not
                // hold before.
                Assert.True(form.IsDisposed);
                Assert.True(File.Exists("settings.xml"));
            }
        }
    }
}
