/*
 * Compares two reads of the model's calibration channels. Read A and Read B each load channels and
 * a model ID into one of two fields, and once both are set CompareChannels builds an ELChannelDif
 * whose "NoOps", "Missing", "1DTables" and "2DTables" entries fill the Options list, the two
 * Missing lists and the tab captions. Every tab change rebuilds the side bar for that tab. Picking
 * a side bar row either filters the Missing lists by type or renders the chosen table for both
 * reads into a web browser through Razor templates. Rows are JTokens with "current" and "compare"
 * children, and a child with no values marks the side that lacks the item.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using BrightIdeasSoftware;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RazorEngine;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class Compare : Form
    {

        /// <summary>
        /// Channels from the last successful Read A; null until then. CompareChannels runs only
        /// once both this and _elChannelCompare are set.
        /// </summary>
        private ELChannel _elChannelCurrent;
        /// <summary>
        /// Channels from the last successful Read B; null until then.
        /// </summary>
        private ELChannel _elChannelCompare;
        /// <summary>
        /// Result of the last comparison; null until both reads have succeeded, which the tab
        /// handler checks before listing tables.
        /// </summary>
        private ELChannelDif _elChannelDif;

        /// <summary>
        /// Each browser page is this header, the current fragment, an &lt;hr&gt;, the compare
        /// fragment and templateClose, in that order.
        /// </summary>
        private String templateHeader =
            @"<html>
                            <head>
                            <meta charset='utf-8'>
                                <style type='text/css'>
                                body {
                                    padding-top: 8px;
                                }
                                .header {
                                    background-color: rgb(184, 196, 211);
                                }
                                td {
                                    padding: 3px;
                                }
                                </style>
                            </head>";

        private String templateClose = @"</html>";

        /// <summary>
        /// The model is a five-item tuple: Item1 side label, Item2 table name, Item3 values, Item4
        /// axis name, Item5 axis points. The first row shows values and the second shows axis
        /// points, each rounded to three decimals, so "1.23456" renders as 1.235. Both loops run to
        /// Item5's length, so Item3 needs at least that many entries.
        /// </summary>
        private String template1DTable =
            @"<h3>@Model.Item1</h3>
                            <body>
                                <center><h4>@Model.Item2</h4>
                                <table border = 1>
                                <tbody>
                                    <tr>
                                    @for (int i = 0 ; i < Model.Item5.Length ; i++){
                                            <td>@Math.Round(Convert.ToSingle(Model.Item3[i]),3)</td>
                                        }
                                    </tr>
                                    <tr>
                                    @for (int i = 0 ; i < Model.Item5.Length ; i++){
                                            <td>@Math.Round(Convert.ToSingle(Model.Item5[i]),3)</td>
                                        }
                                    </tr>
                                </tbody>
                                </table>
                                <h4>@Model.Item4</h4>
                                </center>
                            </body>";

        /// <summary>
        /// The model is a seven-item tuple: Item3 holds value rows, Item5 the bottom axis points,
        /// Item7 one label per row, Item6 and Item4 the axis names above and below the table. Rows
        /// are printed from the last index down, so with three rows the order is 2, 1, 0 and index
        /// 0 sits just above the axis row. The axis row starts with an empty cell so its points
        /// line up under the value columns.
        /// </summary>
        private String template2DTable =
            @"<h3>@Model.Item1</h3>
                            <body>
                                <center><h4>@Model.Item2</h4>
                                <table border = 1>
                                <tbody>
                                    <h5>@Model.Item6</h5>
                                    @for (int i = Model.Item3.GetLength(0) - 1 ; i >= 0 ; i--){
                                            <tr>
                                            <td>@Math.Round(Convert.ToSingle(Model.Item7[i]),3)</td>
                                            @for (int j = 0 ; j < Model.Item3[i].Length ; j++){
                                                <td>@Math.Round(Convert.ToSingle(Model.Item3[i][j]),3)</td>
                                            }
                                            </tr>
                                        }
                                    <tr>
                                    <td></td>
                                    @for (int i = 0 ; i < Model.Item5.Length ; i++){
                                            <td>@Math.Round(Convert.ToSingle(Model.Item5[i]),3)</td>
                                        }
                                    </tr>
                                </tbody>
                                </table>
                                <h5>@Model.Item4</h5>
                                </center>
                            </body>";



        /// <summary>
        /// Both templates take no model, so they are rendered once here and reused for every page.
        /// </summary>
        private String _htmlHeader;
        private String _htmlFooter;

        /// <summary>
        /// InitializeComponent must run first, because InitOLV sets getters on the designer-created
        /// columns and selects a tab.
        /// </summary>
        public Compare()
        {
            this.InitializeComponent();
            _htmlFooter = Razor.Parse(templateClose);
            _htmlHeader = Razor.Parse(templateHeader);
            InitOLV();
        }

        /// <summary>
        /// Each column getter reads one field of a JToken row. When the side the column belongs to
        /// has no values, the name and type columns show empty text and the value columns show "-".
        /// </summary>
        private void InitOLV()
        {
            this.olvMissingCurrentName.AspectGetter = delegate (Object rowObject)
            {
                if (((JToken) rowObject)["current"].HasValues)
                {
                    return ((JToken) rowObject)["current"]["name"];
                }
                else
                {
                    return String.Empty;
                }
            };

            // The type is read from the row itself rather than from a side, but it is shown only
            // when the current side has values.
            this.olvMissingCurrentType.AspectGetter = delegate (Object rowObject)
            {
                if (((JToken)rowObject)["current"].HasValues)
                {
                    return ((JToken)rowObject)["type"];
                }
                else
                {
                    return String.Empty;
                }
            };

            this.olvMissingCompareName.AspectGetter = delegate (Object rowObject)
            {
                if (((JToken) rowObject)["compare"].HasValues)
                {
                    return ((JToken) rowObject)["compare"]["name"];
                }
                else
                {
                    return String.Empty;
                }
            };

            this.olvMissingCompareType.AspectGetter = delegate (Object rowObject)
            {
                if (((JToken)rowObject)["compare"].HasValues)
                {
                    return ((JToken)rowObject)["type"];
                }
                else
                {
                    return String.Empty;
                }
            };

            this.olvColumn_OptionsName.AspectGetter = delegate(Object rowObject)
            {
                if (((JToken) rowObject)["current"].HasValues)
                {
                    return ((JToken) rowObject)["current"]["name"];
                }
                else
                {
                    return String.Empty;
                }
                
            };

            this.olvColumn_OptionsCurrentlValue.AspectGetter = delegate(Object rowObject)
            {
                // Appending "" turns the JToken value into its text, so a numeric outputValue of
                // 2.5 shows as "2.5".
                return !((JToken) rowObject)["current"].HasValues
                    ? "-"
                    : ((JToken) rowObject)["current"]["outputValue"] + "";
            };

            this.olvColumn_OptionsComparedValue.AspectGetter = delegate(Object rowObject)
            {
                return !((JToken) rowObject)["compare"].HasValues
                    ? "-"
                    : ((JToken) rowObject)["compare"]["outputValue"] + "";
            };

            // The Missing page is already at index 0, so this assignment raises no change event;
            // the direct call below is what fills the side bar for the first time.
            this.tabControl_Main.SelectedTab = this.tabPage_Missing;
            this.tabControl_Main_SelectionChanged(this, new EventArgs());
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The status form is hidden in finally, so it closes on every exit, including the early
        /// returns after an error message.
        /// </summary>
        private void button_ReadA_Click(object sender, EventArgs e)
        {
            String resultString;

            WizardManager.GetInstance().ShowStatusForm("Reading Data", true);

            try
            {
                // Both buttons read through the same call, so A and B hold whatever the model
                // contains at the moment each is pressed. The field is assigned before the ID
                // check, so a failed ID read still leaves the new channels stored.
                this._elChannelCurrent = ELChannel.CreateELChannelsFromCurrentModel(out resultString);
                if (this._elChannelCurrent == null)
                {
                    MessageBox.Show(this, resultString, "Error");
                    return;
                }
                ModelDescriptionAndID modelID = ModelDescriptionAndID.CreateFromModel(out resultString);
                if (modelID == null)
                {
                    MessageBox.Show(this, resultString, "Cannot read model id from model");
                    return;
                }

                // The label changes only after both the channels and the ID have been read
                // successfully.
                this.label_Current.Text = "Current Model ID: " + modelID.ModelID;

                // When B has not been read yet, this first read only updates the label.
                if (this._elChannelCompare == null)
                {
                    return;
                }

                CompareChannels();
            }
            finally
            {
                WizardManager.GetInstance().ShowStatusForm("Reading Data", false);
            }
        }

        /// <summary>
        /// Mirrors Read A, but stores into the compare field and label and compares once A has been
        /// read.
        /// </summary>
        private void button_ReadB_Click(object sender, EventArgs e)
        {
            String resultString;

            WizardManager.GetInstance().ShowStatusForm("Reading Data", true);

            try
            {
                this._elChannelCompare = ELChannel.CreateELChannelsFromCurrentModel(out resultString);
                if (this._elChannelCompare == null)
                {
                    MessageBox.Show(this, resultString, "Error");
                    return;
                }
                ModelDescriptionAndID modelID = ModelDescriptionAndID.CreateFromModel(out resultString);
                if (modelID == null)
                {
                    MessageBox.Show(this, resultString, "Cannot read model id from model");
                    return;
                }

                this.label_Compare.Text = "Current Model ID: " + modelID.ModelID;

                if (this._elChannelCurrent == null)
                {
                    return;
                }

                CompareChannels();
            }
            finally
            {
                WizardManager.GetInstance().ShowStatusForm("Reading Data", false);
            }
        }

        /// <summary>
        /// Rebuilds every list from the current pair of reads. ClearObjects runs before each
        /// AddObjects, so a re-read replaces the rows instead of appending to them.
        /// </summary>
        private void CompareChannels()
        {
            this._elChannelDif = new ELChannelDif(_elChannelCurrent, _elChannelCompare);

            this.galrilorOLV_Options.ClearObjects();
            this.galrilorOLV_Options.AddObjects((JArray) _elChannelDif.Channels["NoOps"]);

            this.galrilorOLV_MissingCurrent.ClearObjects();

            // A Missing entry goes into a list when that side has values, so an entry with values
            // on both sides lands in both lists.
            this.galrilorOLV_MissingCurrent.AddObjects(
                _elChannelDif.Channels["Missing"]
                .Where(t => t["current"].HasValues)
                .ToArray());

            this.galrilorOLV_MissingCompare.ClearObjects();
            this.galrilorOLV_MissingCompare.AddObjects(
                _elChannelDif.Channels["Missing"]
                .Where(t => t["compare"].HasValues)
                .ToArray());

            // The Options caption counts the list rows. The table captions count every dif entry,
            // while the side bar lists only entries with current values, so a caption can be
            // higher than the side bar row count.
            this.tabPage_Options.Text = @"Options: " + this.galrilorOLV_Options.GetItemCount();
            this.tabPage_1DTables.Text = @"1D Tables: " + _elChannelDif.Channels["1DTables"].Count();
            this.tabPage_2DTables.Text = @"2D Tables: " + _elChannelDif.Channels["2DTables"].Count();
        }

        /// <summary>
        /// Runs on each tab change and once from InitOLV. The side bar is cleared every time, so
        /// any previous selection is dropped. The getter is reset to read "name" and then replaced
        /// on the table tabs.
        /// </summary>
        private void tabControl_Main_SelectionChanged(object sender, EventArgs e)
        {
            this.olvColumnSideBar.AspectGetter = delegate(Object rowObject) { return ((JToken) rowObject)["name"]; };
            this.galrilorOLVSideBar.ClearObjects();

            if (this.tabControl_Main.SelectedTab == this.tabPage_Missing)
            {
                this.olvColumnSideBar.Text = "Types";

                // These names match the rows' "type" values and are used as filter text in the
                // side bar handler; "All" switches filtering off.
                var d = new JArray();
                d.Add(new JObject(new JProperty("name", "All")));
                d.Add(new JObject(new JProperty("name", "NoOps")));
                d.Add(new JObject(new JProperty("name", "1DTables")));
                d.Add(new JObject(new JProperty("name", "2DTables")));

                this.galrilorOLVSideBar.AddObjects(d);
            }
            else if (this.tabControl_Main.SelectedTab == this.tabPage_Options)
            {
                this.olvColumnSideBar.Text = "Types";
                var d = new JArray();
                d.Add(new JObject(new JProperty("name", "All")));
                this.galrilorOLVSideBar.AddObjects(d);
            }
            else if (this.tabControl_Main.SelectedTab == this.tabPage_1DTables)
            {
                // Only entries with a current side are listed, because the getter and the
                // selection handler both read ["current"]["name"].
                this.olvColumnSideBar.AspectGetter = delegate (Object rowObject) { return ((JToken)rowObject)["current"]["name"]; };
                this.olvColumnSideBar.Text = "1D Tables";
                // Before any comparison there is no dif, so the table tabs leave the side bar
                // empty.
                if (_elChannelDif != null)
                {
                    this.galrilorOLVSideBar.AddObjects(
                        _elChannelDif.Channels["1DTables"]
                        .Where(i => i["current"].HasValues)
                        .ToArray());
                }
                
            }
            else if (this.tabControl_Main.SelectedTab == this.tabPage_2DTables)
            {
                this.olvColumnSideBar.AspectGetter = delegate (Object rowObject) { return ((JToken)rowObject)["current"]["name"]; };
                this.olvColumnSideBar.Text = "2D Tables";
                if (_elChannelDif != null)
                {
                    this.galrilorOLVSideBar.AddObjects(
                        _elChannelDif.Channels["2DTables"]
                        .Where(i => i["current"].HasValues)
                        .ToArray());
                }
            }
        }

        /// <summary>
        /// Returns early when the selection becomes empty, which also happens when a tab change
        /// clears the side bar.
        /// </summary>
        private void galrilorOLVSideBar_SelectionChanged(object sender, EventArgs e)
        {
            if (((GALRILORObjectListView)sender).SelectedObject == null)
            {
                return;
            }

            String selectedItem;

            if (this.tabControl_Main.SelectedTab == this.tabPage_Missing)
            {
                // The "name" field of the side bar row is the type label added in the tab handler.
                selectedItem = ((JToken) this.galrilorOLVSideBar.SelectedObject)["name"] + "";

                if (String.Equals(selectedItem, "All"))
                {
                    galrilorOLV_MissingCompare.UseFiltering = false;
                    galrilorOLV_MissingCurrent.UseFiltering = false;
                }
                else
                {
                    // TextMatchFilter keeps rows where any shown cell contains the text. The Type
                    // column shows the row's "type", so choosing "NoOps" keeps rows of that type,
                    // along with any row whose name contains the same text.
                    galrilorOLV_MissingCompare.ModelFilter = new TextMatchFilter(galrilorOLV_MissingCompare, selectedItem);
                    galrilorOLV_MissingCurrent.ModelFilter = new TextMatchFilter(galrilorOLV_MissingCurrent, selectedItem);
                    galrilorOLV_MissingCompare.UseFiltering = true;
                    galrilorOLV_MissingCurrent.UseFiltering = true;
                }
            }
            else if (this.tabControl_Main.SelectedTab == this.tabPage_Options)
            {

            }

            else if (this.tabControl_Main.SelectedTab == this.tabPage_1DTables)
            {
                // Both halves of the page come from the same selected entry: its "current" child
                // feeds the first fragment and its "compare" child the second.
                selectedItem = ((JToken) this.galrilorOLVSideBar.SelectedObject)["current"]["name"] + "";

                JToken selected = (JToken) this.galrilorOLVSideBar.SelectedObject;

                // Values and axis points are turned into strings here, and the template converts
                // them back with Convert.ToSingle before rounding.
                String[] valuesCurrent = selected["current"]["value_1D"].Select(v => v.ToString()).ToArray();
                String axisNameCurrent = selected["current"]["axis_name"].ToString();
                String[] axisPointsCurrent = selected["current"]["axis_points"].Select(v => v.ToString()).ToArray();

                Tuple<String, String, String[], String, String[]> dataCurrent = new Tuple<string, string, string[], string, string[]>
                    ("Current", selectedItem, valuesCurrent, axisNameCurrent, axisPointsCurrent);

                String headerCurrent = Razor.Parse(this.template1DTable, dataCurrent);

                JToken compared = ((JArray) this._elChannelDif.Channels["1DTables"]).FirstOrDefault(
                        i => String.Equals(i["compare"]["name"] + "", selectedItem));

                String[] valuesCompare = selected["compare"]["value_1D"].Select(v => v.ToString()).ToArray();
                String axisNameCompare = selected["compare"]["axis_name"].ToString();
                String[] axisPointsCompare = selected["compare"]["axis_points"].Select(v => v.ToString()).ToArray();

                Tuple<String, String, String[], String, String[]> dataCompare = new Tuple<string, string, string[], string, string[]>
                    ("Compare", selectedItem, valuesCompare, axisNameCompare, axisPointsCompare);

                String headerCompare = Razor.Parse(this.template1DTable, dataCompare);


                // Assigning DocumentText replaces the whole page, so each selection shows only the
                // chosen table.
                this.webBrowser1D.DocumentText = this._htmlHeader + headerCurrent + "<hr>" + headerCompare + this._htmlFooter;
            }

            else if (this.tabControl_Main.SelectedTab == this.tabPage_2DTables)
            {
                selectedItem = ((JToken) this.galrilorOLVSideBar.SelectedObject)["current"]["name"] + "";

                JToken selected = (JToken) this.galrilorOLVSideBar.SelectedObject;

                // value_2D is an array of arrays, and each inner array becomes one string row of
                // the jagged array passed as Item3.
                var valueCurrent = selected["current"]["value_2D"].Select(v => v.Select(u => u.ToString()).ToArray()).ToArray();

                String axis0NameCurrent = selected["current"]["axis0_name"].ToString();
                String[] axis0PointsCurrent = selected["current"]["axis0_points"].Select(v => v.ToString()).ToArray();

                String axis1NameCurrent = selected["current"]["axis1_name"].ToString();
                String[] axis1PointsCurrent = selected["current"]["axis1_points"].Select(v => v.ToString()).ToArray();

                // The tuple order follows template2DTable: axis0 gives the bottom point row and
                // the name below the table, and axis1 gives the per-row labels and the heading
                // above it.
                Tuple<String, String, String[][], String, String[], String, String[]> dataCurrent = new Tuple<string, string, string[][], string, string[], string, string[]>
                    ("Current", selectedItem, valueCurrent, axis0NameCurrent, axis0PointsCurrent, axis1NameCurrent, axis1PointsCurrent);

                String headerCurrent = Razor.Parse(this.template2DTable, dataCurrent);



                var valueCompare = selected["compare"]["value_2D"].Select(v => v.Select(u => u.ToString()).ToArray()).ToArray();

                String axis0NameCompre = selected["compare"]["axis0_name"].ToString();
                String[] axis0PointsCompare = selected["compare"]["axis0_points"].Select(v => v.ToString()).ToArray();

                String axis1NameCompre = selected["compare"]["axis1_name"].ToString();
                String[] axis1PointsCompare = selected["compare"]["axis1_points"].Select(v => v.ToString()).ToArray();

                Tuple<String, String, String[][], String, String[], String, String[]> dataCompare = new Tuple<string, string, string[][], string, string[], string, string[]>
                    ("Compare", selectedItem, valueCompare, axis0NameCompre, axis0PointsCompare, axis1NameCompre, axis1PointsCompare);

                String headerCompare = Razor.Parse(this.template2DTable, dataCompare);


                this.webBrowser2D.DocumentText = this._htmlHeader + headerCurrent + "<hr>" + headerCompare + this._htmlFooter;
            }
        }

        /// <summary>
        /// Acts only on the Missing tab. It needs a selected row in both Missing lists, a current
        /// row with current values, a compare row with compare values and equal types; if any of
        /// these is not met it returns without a message. On success, only the current-side row is
        /// removed, and the compare-side row stays in its list.
        /// </summary>
        private void buttonCopySelection_Click(object sender, EventArgs e)
        {
            bool operationCompleted = false;
            if (this.tabControl_Main.SelectedTab == this.tabPage_Missing)
            {
                if (this.galrilorOLV_MissingCurrent.SelectedObject == null || this.galrilorOLV_MissingCompare.SelectedObject == null)
                {
                    return;
                }

                JToken selectedCurrent = ((JToken) this.galrilorOLV_MissingCurrent.SelectedObject)["current"];
                JToken selectedCompare = ((JToken)this.galrilorOLV_MissingCompare.SelectedObject)["compare"];

                // The type comes from each row, so the check below rejects a pair such as a NoOps
                // row against a 1DTables row.
                String typeCurrent = ((JToken) this.galrilorOLV_MissingCurrent.SelectedObject)["type"] + "";
                String typeCompare = ((JToken)this.galrilorOLV_MissingCompare.SelectedObject)["type"] + "";

                if (!selectedCurrent.HasValues || !selectedCompare.HasValues || !String.Equals(typeCurrent, typeCompare))
                {
                    return;
                }

                switch (typeCurrent)
                {
                    case "NoOps":
                        // The compare outputValue is parsed as a float from its text;
                        // Convert.ToSingle throws FormatException when that text is not a number.
                        operationCompleted = ELGenericItem.SetBothTestOutputAndInitialValue(
                            selectedCurrent["name"] + "",
                            Convert.ToSingle(selectedCompare["outputValue"] + "")
                            );
                        // If the write reports failure, both lists stay unchanged so the pair can
                        // be tried again.
                        if (!operationCompleted)
                            return;
                        // Removing the row keeps the same item from being copied twice in one
                        // comparison.
                        this.galrilorOLV_MissingCurrent.RemoveObject(this.galrilorOLV_MissingCurrent.SelectedObject);
                        break;
                    case "1DTables":
                        // The compare table's values are written into the current item's
                        // value_1D field.
                        operationCompleted = ELGenericItem.SetArray(new Tuple<string, ELStructFieldNames>(selectedCurrent["name"] + "", ELStructFieldNames.value_1D), selectedCompare["value_1D"].Select(i => Convert.ToSingle(i.ToString())).ToArray());
                        if (!operationCompleted)
                            return;
                        // As with NoOps, only a successful write removes the current-side row.
                        this.galrilorOLV_MissingCurrent.RemoveObject(this.galrilorOLV_MissingCurrent.SelectedObject);
                        break;
                    case "2DTables":
                        break;

                }
            }
            else if (this.tabControl_Main.SelectedTab == this.tabPage_Options)
            {

            }

            else if (this.tabControl_Main.SelectedTab == this.tabPage_1DTables)
            {

            }

            else if (this.tabControl_Main.SelectedTab == this.tabPage_2DTables)
            {

            }
        }
    }
}
