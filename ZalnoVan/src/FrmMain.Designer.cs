namespace ZalnoVan
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tcJurisdiction = new System.Windows.Forms.TabControl();
            this.tpBuySell = new System.Windows.Forms.TabPage();
            this.gcBuySell = new DevExpress.XtraGrid.GridControl();
            this.gvBuySell = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tpFunds = new System.Windows.Forms.TabPage();
            this.gcFund = new DevExpress.XtraGrid.GridControl();
            this.gvFund = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnFundUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnFundAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tpTradeCount = new System.Windows.Forms.TabPage();
            this.gcTradeNum = new DevExpress.XtraGrid.GridControl();
            this.gvTradeNum = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnTradeNumUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnTradeNumAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tpProdute = new System.Windows.Forms.TabPage();
            this.sbProductDelete = new DevExpress.XtraEditors.SimpleButton();
            this.gcProduct = new DevExpress.XtraGrid.GridControl();
            this.gvProduct = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnProductUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnProductAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tpProductVolum = new System.Windows.Forms.TabPage();
            this.gcProductVolum = new DevExpress.XtraGrid.GridControl();
            this.gvProductVolum = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbUpdateProductVolum = new DevExpress.XtraEditors.SimpleButton();
            this.sbAddProductVolum = new DevExpress.XtraEditors.SimpleButton();
            this.tpCostom = new System.Windows.Forms.TabPage();
            this.gcCustom = new DevExpress.XtraGrid.GridControl();
            this.gvCustom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnCustomUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCustomAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblTip = new System.Windows.Forms.Label();
            this.tcJurisdiction.SuspendLayout();
            this.tpBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuySell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuySell)).BeginInit();
            this.tpFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFund)).BeginInit();
            this.tpTradeCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTradeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTradeNum)).BeginInit();
            this.tpProdute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProduct)).BeginInit();
            this.tpProductVolum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcProductVolum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProductVolum)).BeginInit();
            this.tpCostom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCustom)).BeginInit();
            this.SuspendLayout();
            // 
            // tcJurisdiction
            // 
            this.tcJurisdiction.Controls.Add(this.tpBuySell);
            this.tcJurisdiction.Controls.Add(this.tpFunds);
            this.tcJurisdiction.Controls.Add(this.tpTradeCount);
            this.tcJurisdiction.Controls.Add(this.tpProdute);
            this.tcJurisdiction.Controls.Add(this.tpProductVolum);
            this.tcJurisdiction.Controls.Add(this.tpCostom);
            this.tcJurisdiction.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tcJurisdiction.Location = new System.Drawing.Point(12, 12);
            this.tcJurisdiction.Name = "tcJurisdiction";
            this.tcJurisdiction.SelectedIndex = 0;
            this.tcJurisdiction.Size = new System.Drawing.Size(674, 476);
            this.tcJurisdiction.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcJurisdiction.TabIndex = 0;
            // 
            // tpBuySell
            // 
            this.tpBuySell.Controls.Add(this.gcBuySell);
            this.tpBuySell.Controls.Add(this.btnUpdate);
            this.tpBuySell.Controls.Add(this.btnAdd);
            this.tpBuySell.Location = new System.Drawing.Point(4, 26);
            this.tpBuySell.Name = "tpBuySell";
            this.tpBuySell.Padding = new System.Windows.Forms.Padding(3);
            this.tpBuySell.Size = new System.Drawing.Size(666, 446);
            this.tpBuySell.TabIndex = 0;
            this.tpBuySell.Text = "交易权限";
            this.tpBuySell.UseVisualStyleBackColor = true;
            // 
            // gcBuySell
            // 
            this.gcBuySell.Location = new System.Drawing.Point(5, 4);
            this.gcBuySell.MainView = this.gvBuySell;
            this.gcBuySell.Name = "gcBuySell";
            this.gcBuySell.Size = new System.Drawing.Size(656, 394);
            this.gcBuySell.TabIndex = 4;
            this.gcBuySell.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBuySell});
            // 
            // gvBuySell
            // 
            this.gvBuySell.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvBuySell.Appearance.Empty.Options.UseFont = true;
            this.gvBuySell.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvBuySell.Appearance.EvenRow.Options.UseFont = true;
            this.gvBuySell.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvBuySell.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvBuySell.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvBuySell.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvBuySell.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBuySell.Appearance.OddRow.Options.UseFont = true;
            this.gvBuySell.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvBuySell.Appearance.Row.Options.UseFont = true;
            this.gvBuySell.GridControl = this.gcBuySell;
            this.gvBuySell.Name = "gvBuySell";
            this.gvBuySell.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvBuySell.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvBuySell.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvBuySell.OptionsBehavior.Editable = false;
            this.gvBuySell.OptionsSelection.MultiSelect = true;
            this.gvBuySell.OptionsView.ShowGroupPanel = false;
            this.gvBuySell.OptionsView.ShowIndicator = false;
            this.gvBuySell.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvBuySell.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Appearance.Options.UseFont = true;
            this.btnUpdate.Location = new System.Drawing.Point(111, 404);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(85, 27);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.Location = new System.Drawing.Point(4, 404);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 27);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tpFunds
            // 
            this.tpFunds.Controls.Add(this.gcFund);
            this.tpFunds.Controls.Add(this.btnFundUpdate);
            this.tpFunds.Controls.Add(this.btnFundAdd);
            this.tpFunds.Location = new System.Drawing.Point(4, 26);
            this.tpFunds.Name = "tpFunds";
            this.tpFunds.Padding = new System.Windows.Forms.Padding(3);
            this.tpFunds.Size = new System.Drawing.Size(666, 446);
            this.tpFunds.TabIndex = 1;
            this.tpFunds.Text = "资金权限";
            this.tpFunds.UseVisualStyleBackColor = true;
            // 
            // gcFund
            // 
            this.gcFund.Location = new System.Drawing.Point(5, 4);
            this.gcFund.MainView = this.gvFund;
            this.gcFund.Name = "gcFund";
            this.gcFund.Size = new System.Drawing.Size(656, 394);
            this.gcFund.TabIndex = 7;
            this.gcFund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFund});
            // 
            // gvFund
            // 
            this.gvFund.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvFund.Appearance.Empty.Options.UseFont = true;
            this.gvFund.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvFund.Appearance.EvenRow.Options.UseFont = true;
            this.gvFund.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvFund.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvFund.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvFund.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvFund.Appearance.OddRow.Options.UseBackColor = true;
            this.gvFund.Appearance.OddRow.Options.UseFont = true;
            this.gvFund.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvFund.Appearance.Row.Options.UseFont = true;
            this.gvFund.GridControl = this.gcFund;
            this.gvFund.Name = "gvFund";
            this.gvFund.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvFund.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvFund.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvFund.OptionsBehavior.Editable = false;
            this.gvFund.OptionsSelection.MultiSelect = true;
            this.gvFund.OptionsView.ShowGroupPanel = false;
            this.gvFund.OptionsView.ShowIndicator = false;
            this.gvFund.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvFund.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnFundUpdate
            // 
            this.btnFundUpdate.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFundUpdate.Appearance.Options.UseFont = true;
            this.btnFundUpdate.Location = new System.Drawing.Point(111, 404);
            this.btnFundUpdate.Name = "btnFundUpdate";
            this.btnFundUpdate.Size = new System.Drawing.Size(85, 27);
            this.btnFundUpdate.TabIndex = 6;
            this.btnFundUpdate.Text = "修改";
            this.btnFundUpdate.Click += new System.EventHandler(this.btnFundUpdate_Click);
            // 
            // btnFundAdd
            // 
            this.btnFundAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFundAdd.Appearance.Options.UseFont = true;
            this.btnFundAdd.Location = new System.Drawing.Point(4, 404);
            this.btnFundAdd.Name = "btnFundAdd";
            this.btnFundAdd.Size = new System.Drawing.Size(85, 27);
            this.btnFundAdd.TabIndex = 5;
            this.btnFundAdd.Text = "添加";
            this.btnFundAdd.Click += new System.EventHandler(this.btnFundAdd_Click);
            // 
            // tpTradeCount
            // 
            this.tpTradeCount.Controls.Add(this.gcTradeNum);
            this.tpTradeCount.Controls.Add(this.btnTradeNumUpdate);
            this.tpTradeCount.Controls.Add(this.btnTradeNumAdd);
            this.tpTradeCount.Location = new System.Drawing.Point(4, 26);
            this.tpTradeCount.Name = "tpTradeCount";
            this.tpTradeCount.Padding = new System.Windows.Forms.Padding(3);
            this.tpTradeCount.Size = new System.Drawing.Size(666, 446);
            this.tpTradeCount.TabIndex = 2;
            this.tpTradeCount.Text = "交易数量权限";
            this.tpTradeCount.UseVisualStyleBackColor = true;
            // 
            // gcTradeNum
            // 
            this.gcTradeNum.Location = new System.Drawing.Point(5, 4);
            this.gcTradeNum.MainView = this.gvTradeNum;
            this.gcTradeNum.Name = "gcTradeNum";
            this.gcTradeNum.Size = new System.Drawing.Size(656, 394);
            this.gcTradeNum.TabIndex = 10;
            this.gcTradeNum.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTradeNum});
            // 
            // gvTradeNum
            // 
            this.gvTradeNum.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvTradeNum.Appearance.Empty.Options.UseFont = true;
            this.gvTradeNum.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvTradeNum.Appearance.EvenRow.Options.UseFont = true;
            this.gvTradeNum.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvTradeNum.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvTradeNum.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvTradeNum.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvTradeNum.Appearance.OddRow.Options.UseBackColor = true;
            this.gvTradeNum.Appearance.OddRow.Options.UseFont = true;
            this.gvTradeNum.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvTradeNum.Appearance.Row.Options.UseFont = true;
            this.gvTradeNum.GridControl = this.gcTradeNum;
            this.gvTradeNum.Name = "gvTradeNum";
            this.gvTradeNum.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvTradeNum.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvTradeNum.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvTradeNum.OptionsBehavior.Editable = false;
            this.gvTradeNum.OptionsSelection.MultiSelect = true;
            this.gvTradeNum.OptionsView.ShowGroupPanel = false;
            this.gvTradeNum.OptionsView.ShowIndicator = false;
            this.gvTradeNum.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvTradeNum.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnTradeNumUpdate
            // 
            this.btnTradeNumUpdate.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTradeNumUpdate.Appearance.Options.UseFont = true;
            this.btnTradeNumUpdate.Location = new System.Drawing.Point(111, 404);
            this.btnTradeNumUpdate.Name = "btnTradeNumUpdate";
            this.btnTradeNumUpdate.Size = new System.Drawing.Size(85, 27);
            this.btnTradeNumUpdate.TabIndex = 9;
            this.btnTradeNumUpdate.Text = "修改";
            this.btnTradeNumUpdate.Click += new System.EventHandler(this.btnTradeNumUpdate_Click);
            // 
            // btnTradeNumAdd
            // 
            this.btnTradeNumAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTradeNumAdd.Appearance.Options.UseFont = true;
            this.btnTradeNumAdd.Location = new System.Drawing.Point(4, 404);
            this.btnTradeNumAdd.Name = "btnTradeNumAdd";
            this.btnTradeNumAdd.Size = new System.Drawing.Size(85, 27);
            this.btnTradeNumAdd.TabIndex = 8;
            this.btnTradeNumAdd.Text = "添加";
            this.btnTradeNumAdd.Click += new System.EventHandler(this.btnTradeNumAdd_Click);
            // 
            // tpProdute
            // 
            this.tpProdute.Controls.Add(this.sbProductDelete);
            this.tpProdute.Controls.Add(this.gcProduct);
            this.tpProdute.Controls.Add(this.btnProductUpdate);
            this.tpProdute.Controls.Add(this.btnProductAdd);
            this.tpProdute.Location = new System.Drawing.Point(4, 26);
            this.tpProdute.Name = "tpProdute";
            this.tpProdute.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdute.Size = new System.Drawing.Size(666, 446);
            this.tpProdute.TabIndex = 3;
            this.tpProdute.Text = "品种权限";
            this.tpProdute.UseVisualStyleBackColor = true;
            // 
            // sbProductDelete
            // 
            this.sbProductDelete.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbProductDelete.Appearance.Options.UseFont = true;
            this.sbProductDelete.Location = new System.Drawing.Point(216, 404);
            this.sbProductDelete.Name = "sbProductDelete";
            this.sbProductDelete.Size = new System.Drawing.Size(85, 27);
            this.sbProductDelete.TabIndex = 12;
            this.sbProductDelete.Text = "删除";
            this.sbProductDelete.Click += new System.EventHandler(this.sbProductDelete_Click);
            // 
            // gcProduct
            // 
            this.gcProduct.Location = new System.Drawing.Point(5, 4);
            this.gcProduct.MainView = this.gvProduct;
            this.gcProduct.Name = "gcProduct";
            this.gcProduct.Size = new System.Drawing.Size(656, 394);
            this.gcProduct.TabIndex = 11;
            this.gcProduct.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProduct});
            // 
            // gvProduct
            // 
            this.gvProduct.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProduct.Appearance.Empty.Options.UseFont = true;
            this.gvProduct.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProduct.Appearance.EvenRow.Options.UseFont = true;
            this.gvProduct.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProduct.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvProduct.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvProduct.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProduct.Appearance.OddRow.Options.UseBackColor = true;
            this.gvProduct.Appearance.OddRow.Options.UseFont = true;
            this.gvProduct.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProduct.Appearance.Row.Options.UseFont = true;
            this.gvProduct.GridControl = this.gcProduct;
            this.gvProduct.Name = "gvProduct";
            this.gvProduct.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvProduct.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvProduct.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvProduct.OptionsBehavior.Editable = false;
            this.gvProduct.OptionsSelection.MultiSelect = true;
            this.gvProduct.OptionsView.ShowGroupPanel = false;
            this.gvProduct.OptionsView.ShowIndicator = false;
            this.gvProduct.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvProduct.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnProductUpdate
            // 
            this.btnProductUpdate.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProductUpdate.Appearance.Options.UseFont = true;
            this.btnProductUpdate.Location = new System.Drawing.Point(111, 404);
            this.btnProductUpdate.Name = "btnProductUpdate";
            this.btnProductUpdate.Size = new System.Drawing.Size(85, 27);
            this.btnProductUpdate.TabIndex = 5;
            this.btnProductUpdate.Text = "修改";
            this.btnProductUpdate.Click += new System.EventHandler(this.btnProductUpdate_Click);
            // 
            // btnProductAdd
            // 
            this.btnProductAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProductAdd.Appearance.Options.UseFont = true;
            this.btnProductAdd.Location = new System.Drawing.Point(4, 404);
            this.btnProductAdd.Name = "btnProductAdd";
            this.btnProductAdd.Size = new System.Drawing.Size(85, 27);
            this.btnProductAdd.TabIndex = 4;
            this.btnProductAdd.Text = "添加";
            this.btnProductAdd.Click += new System.EventHandler(this.btnProductAdd_Click);
            // 
            // tpProductVolum
            // 
            this.tpProductVolum.Controls.Add(this.gcProductVolum);
            this.tpProductVolum.Controls.Add(this.sbUpdateProductVolum);
            this.tpProductVolum.Controls.Add(this.sbAddProductVolum);
            this.tpProductVolum.Location = new System.Drawing.Point(4, 26);
            this.tpProductVolum.Name = "tpProductVolum";
            this.tpProductVolum.Padding = new System.Windows.Forms.Padding(3);
            this.tpProductVolum.Size = new System.Drawing.Size(666, 446);
            this.tpProductVolum.TabIndex = 5;
            this.tpProductVolum.Text = "品种数量权限";
            this.tpProductVolum.UseVisualStyleBackColor = true;
            // 
            // gcProductVolum
            // 
            this.gcProductVolum.Location = new System.Drawing.Point(5, 4);
            this.gcProductVolum.MainView = this.gvProductVolum;
            this.gcProductVolum.Name = "gcProductVolum";
            this.gcProductVolum.Size = new System.Drawing.Size(656, 394);
            this.gcProductVolum.TabIndex = 14;
            this.gcProductVolum.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProductVolum});
            // 
            // gvProductVolum
            // 
            this.gvProductVolum.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProductVolum.Appearance.Empty.Options.UseFont = true;
            this.gvProductVolum.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProductVolum.Appearance.EvenRow.Options.UseFont = true;
            this.gvProductVolum.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProductVolum.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvProductVolum.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvProductVolum.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProductVolum.Appearance.OddRow.Options.UseBackColor = true;
            this.gvProductVolum.Appearance.OddRow.Options.UseFont = true;
            this.gvProductVolum.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvProductVolum.Appearance.Row.Options.UseFont = true;
            this.gvProductVolum.GridControl = this.gcProductVolum;
            this.gvProductVolum.Name = "gvProductVolum";
            this.gvProductVolum.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvProductVolum.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvProductVolum.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvProductVolum.OptionsBehavior.Editable = false;
            this.gvProductVolum.OptionsSelection.MultiSelect = true;
            this.gvProductVolum.OptionsView.ShowGroupPanel = false;
            this.gvProductVolum.OptionsView.ShowIndicator = false;
            this.gvProductVolum.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvProductVolum.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // sbUpdateProductVolum
            // 
            this.sbUpdateProductVolum.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbUpdateProductVolum.Appearance.Options.UseFont = true;
            this.sbUpdateProductVolum.Location = new System.Drawing.Point(111, 404);
            this.sbUpdateProductVolum.Name = "sbUpdateProductVolum";
            this.sbUpdateProductVolum.Size = new System.Drawing.Size(85, 27);
            this.sbUpdateProductVolum.TabIndex = 13;
            this.sbUpdateProductVolum.Text = "修改";
            this.sbUpdateProductVolum.Click += new System.EventHandler(this.sbUpdateProductVolum_Click);
            // 
            // sbAddProductVolum
            // 
            this.sbAddProductVolum.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbAddProductVolum.Appearance.Options.UseFont = true;
            this.sbAddProductVolum.Location = new System.Drawing.Point(4, 404);
            this.sbAddProductVolum.Name = "sbAddProductVolum";
            this.sbAddProductVolum.Size = new System.Drawing.Size(85, 27);
            this.sbAddProductVolum.TabIndex = 12;
            this.sbAddProductVolum.Text = "添加";
            this.sbAddProductVolum.Click += new System.EventHandler(this.sbAddProductVolum_Click);
            // 
            // tpCostom
            // 
            this.tpCostom.Controls.Add(this.gcCustom);
            this.tpCostom.Controls.Add(this.btnCustomUpdate);
            this.tpCostom.Controls.Add(this.btnCustomAdd);
            this.tpCostom.Location = new System.Drawing.Point(4, 26);
            this.tpCostom.Name = "tpCostom";
            this.tpCostom.Padding = new System.Windows.Forms.Padding(3);
            this.tpCostom.Size = new System.Drawing.Size(666, 446);
            this.tpCostom.TabIndex = 4;
            this.tpCostom.Text = "自定义风控";
            this.tpCostom.UseVisualStyleBackColor = true;
            // 
            // gcCustom
            // 
            this.gcCustom.Location = new System.Drawing.Point(5, 4);
            this.gcCustom.MainView = this.gvCustom;
            this.gcCustom.Name = "gcCustom";
            this.gcCustom.Size = new System.Drawing.Size(656, 394);
            this.gcCustom.TabIndex = 12;
            this.gcCustom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCustom});
            // 
            // gvCustom
            // 
            this.gvCustom.Appearance.Empty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvCustom.Appearance.Empty.Options.UseFont = true;
            this.gvCustom.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvCustom.Appearance.EvenRow.Options.UseFont = true;
            this.gvCustom.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvCustom.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvCustom.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.gvCustom.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvCustom.Appearance.OddRow.Options.UseBackColor = true;
            this.gvCustom.Appearance.OddRow.Options.UseFont = true;
            this.gvCustom.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gvCustom.Appearance.Row.Options.UseFont = true;
            this.gvCustom.GridControl = this.gcCustom;
            this.gvCustom.Name = "gvCustom";
            this.gvCustom.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvCustom.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvCustom.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gvCustom.OptionsBehavior.Editable = false;
            this.gvCustom.OptionsSelection.MultiSelect = true;
            this.gvCustom.OptionsView.ShowGroupPanel = false;
            this.gvCustom.OptionsView.ShowIndicator = false;
            this.gvCustom.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvCustom.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnCustomUpdate
            // 
            this.btnCustomUpdate.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomUpdate.Appearance.Options.UseFont = true;
            this.btnCustomUpdate.Location = new System.Drawing.Point(111, 404);
            this.btnCustomUpdate.Name = "btnCustomUpdate";
            this.btnCustomUpdate.Size = new System.Drawing.Size(85, 27);
            this.btnCustomUpdate.TabIndex = 9;
            this.btnCustomUpdate.Text = "修改";
            this.btnCustomUpdate.Click += new System.EventHandler(this.btnCustomUpdate_Click);
            // 
            // btnCustomAdd
            // 
            this.btnCustomAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomAdd.Appearance.Options.UseFont = true;
            this.btnCustomAdd.Location = new System.Drawing.Point(4, 404);
            this.btnCustomAdd.Name = "btnCustomAdd";
            this.btnCustomAdd.Size = new System.Drawing.Size(85, 27);
            this.btnCustomAdd.TabIndex = 8;
            this.btnCustomAdd.Text = "添加";
            this.btnCustomAdd.Click += new System.EventHandler(this.btnCustomAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Location = new System.Drawing.Point(594, 494);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(10, 502);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(339, 17);
            this.lblTip.TabIndex = 2;
            this.lblTip.Text = "所有权限设置中，如果值设置为“0”则该条权限规则不生效。";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 529);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.tcJurisdiction);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(710, 567);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 567);
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "权限设置";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tcJurisdiction.ResumeLayout(false);
            this.tpBuySell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBuySell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBuySell)).EndInit();
            this.tpFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFund)).EndInit();
            this.tpTradeCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTradeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTradeNum)).EndInit();
            this.tpProdute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProduct)).EndInit();
            this.tpProductVolum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcProductVolum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProductVolum)).EndInit();
            this.tpCostom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCustom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tcJurisdiction;
        private System.Windows.Forms.TabPage tpBuySell;
        private System.Windows.Forms.TabPage tpFunds;
        private System.Windows.Forms.TabPage tpTradeCount;
        private System.Windows.Forms.TabPage tpProdute;
        private System.Windows.Forms.TabPage tpCostom;
        private System.Windows.Forms.Label lblTip;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraGrid.GridControl gcBuySell;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBuySell;
        private DevExpress.XtraEditors.SimpleButton btnProductUpdate;
        private DevExpress.XtraEditors.SimpleButton btnProductAdd;
        private DevExpress.XtraEditors.SimpleButton btnFundUpdate;
        private DevExpress.XtraEditors.SimpleButton btnFundAdd;
        private DevExpress.XtraEditors.SimpleButton btnTradeNumUpdate;
        private DevExpress.XtraEditors.SimpleButton btnTradeNumAdd;
        private DevExpress.XtraEditors.SimpleButton btnCustomUpdate;
        private DevExpress.XtraEditors.SimpleButton btnCustomAdd;
        private DevExpress.XtraGrid.GridControl gcFund;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFund;
        private DevExpress.XtraGrid.GridControl gcTradeNum;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTradeNum;
        private DevExpress.XtraGrid.GridControl gcProduct;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProduct;
        private DevExpress.XtraGrid.GridControl gcCustom;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCustom;
        private System.Windows.Forms.TabPage tpProductVolum;
        private DevExpress.XtraGrid.GridControl gcProductVolum;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProductVolum;
        private DevExpress.XtraEditors.SimpleButton sbUpdateProductVolum;
        private DevExpress.XtraEditors.SimpleButton sbAddProductVolum;
        private DevExpress.XtraEditors.SimpleButton sbProductDelete;
    }
}
