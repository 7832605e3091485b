/*
 * Shows engine log messages in a read-only Telerik grid inside a WinForms user control. Each
 * engine log event adds a row with the current time and the message to the dataset's Log table,
 * and a binding source passes it on to the grid. The constructor subscribes the handler and
 * Dispose removes it.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor {

  public class LogWin : UserControl {

    private System.ComponentModel.IContainer components;
    private MainDS mainDS;
    private BindingSource logBS;
    private RadGridView logGV;

    public LogWin() {

      InitializeComponent();

      // Hook into the engine log to receive new rows
      Ralvanor.Engine.Log.NewLogRow += new Ralvanor.Engine.LogEvent(Log_NewLogRow);

      logGV.RootElement.Children[0].Padding = new Padding(0);
      logGV.TableElement.TableHeaderHeight = 15;
      logGV.TableElement.RowHeight = 15;
      
    } // Constructor


    void Log_NewLogRow(Ralvanor.Engine.LogType type, string str) {
      // The log type is ignored, and the time stamped is local time when the row is received.
      mainDS.Log.AddLogRow(DateTime.Now, str);
    }

    private void logGV_Layout(object sender, LayoutEventArgs e) {
       // Makes the Data column fill the width left after Time: with a client width of 606 and Time
       // at 150, Data becomes 606 - 150 - 5 = 451.
       logGV.MasterTemplate.Columns[2].Width = logGV.ClientSize.Width - logGV.MasterTemplate.Columns[1].Width - 5;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // The engine log is static, so its handler is taken off.
      if (disposing)
        Ralvanor.Engine.Log.NewLogRow -= new Ralvanor.Engine.LogEvent(Log_NewLogRow);
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      GridViewTextBoxColumn idColumn = new GridViewTextBoxColumn();
      GridViewTextBoxColumn timeColumn = new GridViewTextBoxColumn();
      GridViewTextBoxColumn dataColumn = new GridViewTextBoxColumn();
      this.mainDS = new MainDS();
      this.logBS = new BindingSource(this.components);
      this.logGV = new RadGridView();
      ((System.ComponentModel.ISupportInitialize)(this.mainDS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.logBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.logGV)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.logGV.MasterTemplate)).BeginInit();
      this.SuspendLayout();
      // 
      // mainDS
      // 
      this.mainDS.DataSetName = "MainDS";
      this.mainDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // logBS
      // 
      this.logBS.DataMember = "Log";
      this.logBS.DataSource = this.mainDS;
      // 
      // logGV
      // 
      this.logGV.Dock = DockStyle.Fill;
      this.logGV.EnableHotTracking = false;
      this.logGV.Location = new System.Drawing.Point(0, 0);
      this.logGV.MasterTemplate.AllowAddNewRow = false;
      this.logGV.MasterTemplate.AllowColumnChooser = false;
      this.logGV.MasterTemplate.AllowColumnHeaderContextMenu = false;
      this.logGV.MasterTemplate.AllowColumnReorder = false;
      this.logGV.MasterTemplate.AllowColumnResize = false;
      this.logGV.MasterTemplate.AllowDeleteRow = false;
      this.logGV.MasterTemplate.AllowDragToGroup = false;
      this.logGV.MasterTemplate.AllowEditRow = false;
      this.logGV.MasterTemplate.AllowRowResize = false;
      this.logGV.MasterTemplate.AutoGenerateColumns = false;
      this.logGV.MasterTemplate.Caption = "Log";
      idColumn.DataType = typeof(int);
      idColumn.FieldName = "Id";
      idColumn.HeaderText = "Id";
      idColumn.IsVisible = false;
      idColumn.Name = "Id";
      timeColumn.FieldName = "Time";
      timeColumn.HeaderText = "Time";
      timeColumn.Name = "Time";
      timeColumn.Width = 150;
      dataColumn.FieldName = "Data";
      dataColumn.HeaderText = "Data";
      dataColumn.Name = "Data";
      this.logGV.MasterTemplate.Columns.Add(idColumn);
      this.logGV.MasterTemplate.Columns.Add(timeColumn);
      this.logGV.MasterTemplate.Columns.Add(dataColumn);
      this.logGV.MasterTemplate.DataSource = this.logBS;
      this.logGV.MasterTemplate.EnableGrouping = false;
      this.logGV.MasterTemplate.EnableSorting = false;
      this.logGV.MasterTemplate.ShowColumnHeaders = false;
      this.logGV.MasterTemplate.ShowRowHeaderColumn = false;
      this.logGV.Name = "logGV";
      this.logGV.ReadOnly = true;
      this.logGV.ShowGroupPanel = false;
      this.logGV.Size = new System.Drawing.Size(606, 587);
      this.logGV.TabIndex = 0;
      this.logGV.Text = "radGridView1";
      this.logGV.Layout += new LayoutEventHandler(this.logGV_Layout);
      // 
      // LogWin
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.logGV);
      this.Name = "LogWin";
      this.Size = new System.Drawing.Size(606, 587);
      ((System.ComponentModel.ISupportInitialize)(this.mainDS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.logBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.logGV.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.logGV)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  } // class LogWin    
   
} // namespace
