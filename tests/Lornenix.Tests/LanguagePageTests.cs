/*
 * Tests the language-table editor UC_Langs, which is backed by the JSON file at
 * N2703Helper.m_langPath. OnLanguagePage snapshots the file and opens the page as Super. It then
 * runs the test and writes the snapshot back. It also reloads n2703LangsDatas from the snapshot,
 * so GetLangsText returns the original text again, and resets the user to General. Select finds a
 * grid row by entry Name and raises the cell click so the page loads that entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.UC;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[Collection("App")]
public class LanguagePageTests
{
    private readonly AppFixture app;

    public LanguagePageTests(AppFixture app)
    {
        this.app = app;
    }

    private static T F<T>(object owner, string name) => AppFixture.Field<T>(owner, name);

    /// <summary>
    /// The file is read on each call, so assertions check what was saved to disk rather than what
    /// the grid shows.
    /// </summary>
    private static List<N2703Langs> FileEntries() =>
        JsonConvert.DeserializeObject<List<N2703Langs>>(File.ReadAllText(N2703Helper.m_langPath));

    /// <summary>Opens the language page as Super, runs the test on it, then restores Langs.json and the user.</summary>
    private void OnLanguagePage(Action<UC_Langs, DataGridView> test)
    {
        string saved = File.ReadAllText(N2703Helper.m_langPath);
        UC_Langs page = app.OpenAsSuper<UC_Langs>("btnLanguage");
        try
        {
            test(page, F<DataGridView>(page, "dataGridView1"));
        }
        finally
        {
            File.WriteAllText(N2703Helper.m_langPath, saved);
            app.Ui(() =>
            {
                page.Close();
                N2703Helper.n2703LangsDatas.Clear();
                // The list is refilled in place with Clear and Add, which keeps the same list
                // instance that N2703Helper holds.
                JsonConvert.DeserializeObject<List<N2703Langs>>(saved).ForEach(N2703Helper.n2703LangsDatas.Add);
                N2703Helper.UserName = "General";
                N2703Helper.Action_RefreshUser("General");
            });
        }
    }

    private void Select(DataGridView grid, string name) => app.Ui(() =>
    {
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((N2703Langs)r.DataBoundItem).Name == name);
        grid.CurrentCell = row.Cells[0];
        // Setting CurrentCell does not raise CellClick, so OnCellClick is invoked directly to make
        // the page load the row.
        AppFixture.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(0, row.Index));
    });

    [Fact]
    public void DeletingAnEntryRemovesItFromTheFileAndTheGrid()
    {
        OnLanguagePage((page, grid) =>
        {
            Select(grid, "Trigger");
            Assert.False(app.Ui(() => F<Button>(page, "btnDelete").Visible));
            // Button.PerformClick does nothing on a hidden button, so OnClick is invoked directly
            // to reach the delete handler.
            app.UiAsync(() => AppFixture.Call(F<Button>(page, "btnDelete"), "OnClick", EventArgs.Empty));
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.IsDelete) + "Trigger?", app.Msg());

            // The confirmation is accepted with app.Msg's default answer. Trigger leaves the file
            // while other entries such as Adjust stay.
            Assert.DoesNotContain(FileEntries(), e => e.Name == "Trigger");
            Assert.Contains(FileEntries(), e => e.Name == "Adjust");
            Assert.DoesNotContain(app.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => ((N2703Langs)r.DataBoundItem).Name).ToList()), n => n == "Trigger");
        });
    }

    [Fact]
    public void SavingAChangedEntryFoundByAQueryWritesItAndTheProgramReadsIt()
    {
        OnLanguagePage((page, grid) =>
        {
            // The entry count is taken first, so saving must edit the existing entry rather than
            // add one.
            int entries = FileEntries().Count;
            app.Ui(() => { F<TextBox>(page, "txtQuery").Text = "Trigger"; AppFixture.Call(F<Button>(page, "btnQuery"), "OnClick", EventArgs.Empty); });
            Select(grid, "Trigger");
            Assert.Equal("5V Trigger", app.Ui(() => F<TextBox>(page, "txtENname").Text));
            app.Ui(() => F<TextBox>(page, "txtENname").Text = "");
            app.UiAsync(() => F<Button>(page, "btnAddSave").PerformClick());
            // An empty English name is rejected with CheckInput and nothing is written.
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.CheckInput), app.Msg());

            app.Ui(() => F<TextBox>(page, "txtENname").Text = "Trigger at 5 V");
            app.UiAsync(() => F<Button>(page, "btnAddSave").PerformClick());
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.SaveSuccess), app.Msg());

            Assert.Equal("Trigger at 5 V", FileEntries().Single(e => e.Name == "Trigger").EN_Name);
            Assert.Equal(entries, FileEntries().Count);
            // GetLangsText already returns the new text, so the saved change reaches the in-memory
            // table as well as the file.
            Assert.Equal("Trigger at 5 V", N2703Helper.GetLangsText(LangsEnum.Trigger));
        });
    }
}
