namespace Priratec.Windows.Forms
{
    partial class FcSubWizard2
    {

        private void InitializeComponentPart6()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcSubWizard2));
        this.cLabel11.UseCompatibleTextRendering = true;
        // 
        // ckShowPercentageInLabel
        // 
        resources.ApplyResources(this.ckShowPercentageInLabel, "ckShowPercentageInLabel");
        this.ckShowPercentageInLabel.DataMember = "ShowPercentageInLabel";
        this.ckShowPercentageInLabel.Name = "ckShowPercentageInLabel";
        this.ckShowPercentageInLabel.UseCompatibleTextRendering = true;
        this.ckShowPercentageInLabel.UseVisualStyleBackColor = true;
            this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage6.Controls.Add(this.cGroupBox4);
            this.tabPage6.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.cPanel5);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.axShockwaveFlash5);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // axShockwaveFlash5
            // 
            resources.ApplyResources(this.axShockwaveFlash5, "axShockwaveFlash5");
            this.axShockwaveFlash5.Name = "axShockwaveFlash5";
            this.axShockwaveFlash5.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash5.OcxState")));
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cGroupBox5);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.cGroupBox5, "cGroupBox5");
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.cLabel17, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel19, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel20, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel21, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel22, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.cLabel24, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.cTextBox4, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.cTextBox6, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel8, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // cLabel20
            // 
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel21
            // 
            this.cLabel21.BackColor = System.Drawing.Color.White;
            this.cLabel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cLabel21.DataMember = "BaseFontColor";
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            this.cLabel21.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cLabel22
            // 
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // cLabel24
            // 
            this.cLabel24.BackColor = System.Drawing.Color.White;
            this.cLabel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cLabel24.DataMember = "OutCnvBaseFontColor";
            resources.ApplyResources(this.cLabel24, "cLabel24");
            this.cLabel24.Name = "cLabel24";
            this.cLabel24.UseCompatibleTextRendering = true;
            this.cLabel24.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cTextBox4
            // 
            this.cTextBox4.DataMember = "BaseFontSize";
            resources.ApplyResources(this.cTextBox4, "cTextBox4");
            this.cTextBox4.Name = "cTextBox4";
            // 
            // cTextBox6
            // 
            this.cTextBox6.DataMember = "OutCnvBaseFontSize";
            resources.ApplyResources(this.cTextBox6, "cTextBox6");
            this.cTextBox6.Name = "cTextBox6";
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.btnC1);
            this.flowLayoutPanel1.Controls.Add(this.btnC2);
            this.flowLayoutPanel1.Controls.Add(this.btnC3);
            this.flowLayoutPanel1.Controls.Add(this.btnC4);
            this.flowLayoutPanel1.Controls.Add(this.btnC5);
            this.flowLayoutPanel1.Controls.Add(this.btnC6);
            this.flowLayoutPanel1.Controls.Add(this.btnC7);
            this.flowLayoutPanel1.Controls.Add(this.btnC8);
            this.flowLayoutPanel1.Controls.Add(this.btnC9);
            this.flowLayoutPanel1.Controls.Add(this.btnC10);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnC1
            // 
            resources.ApplyResources(this.btnC1, "btnC1");
            this.btnC1.Name = "btnC1";
            this.btnC1.UseVisualStyleBackColor = true;
            this.btnC1.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC2
            // 
            resources.ApplyResources(this.btnC2, "btnC2");
            this.btnC2.Name = "btnC2";
            this.btnC2.UseVisualStyleBackColor = true;
            this.btnC2.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC3
            // 
            resources.ApplyResources(this.btnC3, "btnC3");
            this.btnC3.Name = "btnC3";
            this.btnC3.UseVisualStyleBackColor = true;
            this.btnC3.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC4
            // 
            resources.ApplyResources(this.btnC4, "btnC4");
            this.btnC4.Name = "btnC4";
            this.btnC4.UseVisualStyleBackColor = true;
            this.btnC4.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC5
            // 
            resources.ApplyResources(this.btnC5, "btnC5");
            this.btnC5.Name = "btnC5";
            this.btnC5.UseVisualStyleBackColor = true;
            this.btnC5.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC6
            // 
            resources.ApplyResources(this.btnC6, "btnC6");
            this.btnC6.Name = "btnC6";
            this.btnC6.UseVisualStyleBackColor = true;
            this.btnC6.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC7
            // 
            resources.ApplyResources(this.btnC7, "btnC7");
            this.btnC7.Name = "btnC7";
            this.btnC7.UseVisualStyleBackColor = true;
            this.btnC7.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC8
            // 
            resources.ApplyResources(this.btnC8, "btnC8");
            this.btnC8.Name = "btnC8";
            this.btnC8.UseVisualStyleBackColor = true;
            this.btnC8.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC9
            // 
            resources.ApplyResources(this.btnC9, "btnC9");
            this.btnC9.Name = "btnC9";
            this.btnC9.UseVisualStyleBackColor = true;
            this.btnC9.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // btnC10
            // 
            resources.ApplyResources(this.btnC10, "btnC10");
            this.btnC10.Name = "btnC10";
            this.btnC10.UseVisualStyleBackColor = true;
            this.btnC10.Click += new System.EventHandler(this.btnC1_Click);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtXml);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.axShockwaveFlash6);
            this.splitContainer1.Panel2.Controls.Add(this.btnTest);
            // 
            // txtXml
            // 
            resources.ApplyResources(this.txtXml, "txtXml");
            this.txtXml.Name = "txtXml";
            // 
            // axShockwaveFlash6
            // 
            resources.ApplyResources(this.axShockwaveFlash6, "axShockwaveFlash6");
            this.axShockwaveFlash6.Name = "axShockwaveFlash6";
            this.axShockwaveFlash6.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash6.OcxState")));
            // 
            // btnTest
            // 
            this.btnTest.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cTextBox8
            // 
            resources.ApplyResources(this.cTextBox8, "cTextBox8");
            this.cTextBox8.Name = "cTextBox8";
            // 
            // cTextBox9
            // 
            resources.ApplyResources(this.cTextBox9, "cTextBox9");
            this.cTextBox9.Name = "cTextBox9";
            // 
            // tp
            // 
            resources.ApplyResources(this.tp, "tp");
            this.tp.Name = "tp";
            this.tp.UseVisualStyleBackColor = true;
            // 
            // tabPage27
            // 
            resources.ApplyResources(this.tabPage27, "tabPage27");
            this.tabPage27.Name = "tabPage27";
            this.tabPage27.UseVisualStyleBackColor = true;
            // 
            // cPanel84
            // 
            this.cPanel84.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel84, "cPanel84");
            this.cPanel84.Name = "cPanel84";
            // 
            // tableLayoutPanel47
            // 
            resources.ApplyResources(this.tableLayoutPanel47, "tableLayoutPanel47");
            this.tableLayoutPanel47.Controls.Add(this.cButtonXP1, 4, 0);
            this.tableLayoutPanel47.Name = "tableLayoutPanel47";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP2, "cButtonXP2");
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            // 
            // chkPivotShowColTotals
            // 
            resources.ApplyResources(this.chkPivotShowColTotals, "chkPivotShowColTotals");
            this.chkPivotShowColTotals.Name = "chkPivotShowColTotals";
            this.chkPivotShowColTotals.UseCompatibleTextRendering = true;
            this.chkPivotShowColTotals.UseVisualStyleBackColor = true;
            // 
            // chkPivotShowRowTotals
            // 
            resources.ApplyResources(this.chkPivotShowRowTotals, "chkPivotShowRowTotals");
            this.chkPivotShowRowTotals.Name = "chkPivotShowRowTotals";
            this.chkPivotShowRowTotals.UseCompatibleTextRendering = true;
            this.chkPivotShowRowTotals.UseVisualStyleBackColor = true;
            // 
            // FcSubWizard2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fcWizardStep3);
            this.Controls.Add(this.fcWizardStep2);
            this.Controls.Add(this.fcWizardStep1);
            this.Controls.Add(this.cPbottom);
            this.Name = "FcSubWizard2";
            this.Load += new System.EventHandler(this.FcSubWizard_Load);
            this.cPbottom.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.fcWizardStep2.ResumeLayout(false);
            this.cPanel94.ResumeLayout(false);
            this.cGroupBox53.ResumeLayout(false);
            this.cPanel83.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.cGroupBox49.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg1)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.cGroupBox48.ResumeLayout(false);
            this.cPanel85.ResumeLayout(false);
            this.cPanel85.PerformLayout();
            this.cPanel86.ResumeLayout(false);
            this.cPanel86.PerformLayout();
            this.gbSrc.ResumeLayout(false);
            this.pnlSql.ResumeLayout(false);
            this.pnlRPT.ResumeLayout(false);
            this.pnlRPT.PerformLayout();
            this.cPanel87.ResumeLayout(false);
            this.tableLayoutPanel49.ResumeLayout(false);
            this.tableLayoutPanel49.PerformLayout();
            this.cPanel88.ResumeLayout(false);
            this.cPnlTop.ResumeLayout(false);
            this.tableLayoutPanel48.ResumeLayout(false);
            this.tableLayoutPanel48.PerformLayout();
            this.cPanel93.ResumeLayout(false);
            this.cGroupBox52.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.fcWizardStep1.ResumeLayout(false);
            this.cGroupBox51.ResumeLayout(false);
            this.cPanel92.ResumeLayout(false);
            this.cPanel92.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tabFKnd.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage13.ResumeLayout(false);
            this.tabPage14.ResumeLayout(false);
            this.tabPage15.ResumeLayout(false);
            this.tabPage16.ResumeLayout(false);
            this.tabPage17.ResumeLayout(false);
            this.tabPage18.ResumeLayout(false);
            this.tabPage19.ResumeLayout(false);
            this.cPanel91.ResumeLayout(false);
            this.cGroupBox50.ResumeLayout(false);
            this.fcWizardStep3.ResumeLayout(false);
            this.cPanel90.ResumeLayout(false);
            this.cGroupBox55.ResumeLayout(false);
            this.cPanel33.ResumeLayout(false);
            this.cTabControl2.ResumeLayout(false);
            this.tp2CommonBar.ResumeLayout(false);
            this.cPanel34.ResumeLayout(false);
            this.cPanel53.ResumeLayout(false);
            this.cGroupBox18.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.cGroupBox19.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.tp2StackedBar.ResumeLayout(false);
            this.cPanel35.ResumeLayout(false);
            this.cPanel55.ResumeLayout(false);
            this.cGroupBox20.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.PerformLayout();
            this.cGroupBox21.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.tp2Bar3D.ResumeLayout(false);
            this.cPanel36.ResumeLayout(false);
            this.cPanel57.ResumeLayout(false);
            this.cGroupBox22.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.cGroupBox23.ResumeLayout(false);
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel22.PerformLayout();
            this.tp2StackedBar3D.ResumeLayout(false);
            this.cPanel37.ResumeLayout(false);
            this.cPanel59.ResumeLayout(false);
            this.cGroupBox24.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.tableLayoutPanel23.PerformLayout();
            this.cGroupBox25.ResumeLayout(false);
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            this.tp2ManhattanBar3D.ResumeLayout(false);
            this.cPanel38.ResumeLayout(false);
            this.cPanel61.ResumeLayout(false);
            this.cGroupBox26.ResumeLayout(false);
            this.tableLayoutPanel25.ResumeLayout(false);
            this.tableLayoutPanel25.PerformLayout();
            this.cGroupBox27.ResumeLayout(false);
            this.tableLayoutPanel26.ResumeLayout(false);
            this.tableLayoutPanel26.PerformLayout();
            this.tp2Line.ResumeLayout(false);
            this.cPanel39.ResumeLayout(false);
            this.cPanel63.ResumeLayout(false);
            this.cGroupBox28.ResumeLayout(false);
            this.tableLayoutPanel27.ResumeLayout(false);
            this.tableLayoutPanel27.PerformLayout();
            this.cGroupBox29.ResumeLayout(false);
            this.tableLayoutPanel28.ResumeLayout(false);
            this.tableLayoutPanel28.PerformLayout();
            this.tp2Line3D.ResumeLayout(false);
            this.cPanel40.ResumeLayout(false);
            this.cPanel65.ResumeLayout(false);
            this.cGroupBox30.ResumeLayout(false);
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel29.PerformLayout();
            this.cGroupBox31.ResumeLayout(false);
            this.tableLayoutPanel30.ResumeLayout(false);
            this.tableLayoutPanel30.PerformLayout();
            this.tp2Area.ResumeLayout(false);
            this.cPanel41.ResumeLayout(false);
            this.cPanel67.ResumeLayout(false);
            this.cGroupBox32.ResumeLayout(false);
            this.tableLayoutPanel31.ResumeLayout(false);
            this.tableLayoutPanel31.PerformLayout();
            this.cGroupBox33.ResumeLayout(false);
            this.tableLayoutPanel32.ResumeLayout(false);
            this.tableLayoutPanel32.PerformLayout();
            this.tp2Area3D.ResumeLayout(false);
            this.cPanel42.ResumeLayout(false);
            this.cPanel69.ResumeLayout(false);
            this.cGroupBox34.ResumeLayout(false);
            this.tableLayoutPanel33.ResumeLayout(false);
            this.tableLayoutPanel33.PerformLayout();
            this.cGroupBox35.ResumeLayout(false);
            this.tableLayoutPanel34.ResumeLayout(false);
            this.tableLayoutPanel34.PerformLayout();
            this.tp2Pie.ResumeLayout(false);
            this.cPanel43.ResumeLayout(false);
            this.cPanel71.ResumeLayout(false);
            this.cGroupBox36.ResumeLayout(false);
            this.tableLayoutPanel35.ResumeLayout(false);
            this.tableLayoutPanel35.PerformLayout();
            this.cGroupBox37.ResumeLayout(false);
            this.tableLayoutPanel36.ResumeLayout(false);
            this.tableLayoutPanel36.PerformLayout();
            this.tp2Doughnut.ResumeLayout(false);
            this.cPanel44.ResumeLayout(false);
            this.cPanel73.ResumeLayout(false);
            this.cGroupBox38.ResumeLayout(false);
            this.tableLayoutPanel37.ResumeLayout(false);
            this.tableLayoutPanel37.PerformLayout();
            this.cGroupBox39.ResumeLayout(false);
            this.tableLayoutPanel38.ResumeLayout(false);
            this.tableLayoutPanel38.PerformLayout();
            this.tp2Pie3D.ResumeLayout(false);
            this.cPanel45.ResumeLayout(false);
            this.cPanel75.ResumeLayout(false);
            this.cGroupBox40.ResumeLayout(false);
            this.tableLayoutPanel39.ResumeLayout(false);
            this.tableLayoutPanel39.PerformLayout();
            this.cGroupBox41.ResumeLayout(false);
            this.tableLayoutPanel40.ResumeLayout(false);
            this.tableLayoutPanel40.PerformLayout();
            this.tp2Doughnut3D.ResumeLayout(false);
            this.cPanel46.ResumeLayout(false);
            this.cPanel77.ResumeLayout(false);
            this.cGroupBox42.ResumeLayout(false);
            this.tableLayoutPanel41.ResumeLayout(false);
            this.tableLayoutPanel41.PerformLayout();
            this.cGroupBox43.ResumeLayout(false);
            this.tableLayoutPanel42.ResumeLayout(false);
            this.tableLayoutPanel42.PerformLayout();
            this.tp2Funnel.ResumeLayout(false);
            this.cPanel47.ResumeLayout(false);
            this.cPanel79.ResumeLayout(false);
            this.cGroupBox44.ResumeLayout(false);
            this.tableLayoutPanel43.ResumeLayout(false);
            this.tableLayoutPanel43.PerformLayout();
            this.cGroupBox45.ResumeLayout(false);
            this.tableLayoutPanel44.ResumeLayout(false);
            this.tableLayoutPanel44.PerformLayout();
            this.tp2Funnel3D.ResumeLayout(false);
            this.cPanel48.ResumeLayout(false);
            this.cPanel81.ResumeLayout(false);
            this.cGroupBox46.ResumeLayout(false);
            this.tableLayoutPanel45.ResumeLayout(false);
            this.tableLayoutPanel45.PerformLayout();
            this.cGroupBox47.ResumeLayout(false);
            this.tableLayoutPanel46.ResumeLayout(false);
            this.tableLayoutPanel46.PerformLayout();
            this.tp2RGDGauge.ResumeLayout(false);
            this.cPanel49.ResumeLayout(false);
            this.cPanel11.ResumeLayout(false);
            this.cPanel18.ResumeLayout(false);
            this.cGroupBox15.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.cGroupBox16.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tp2Gauge.ResumeLayout(false);
            this.cPanel50.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cGroupBox10.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.cGroupBox9.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tp2GridView.ResumeLayout(false);
            this.cPanel51.ResumeLayout(false);
            this.cPanel13.ResumeLayout(false);
            this.cPanel16.ResumeLayout(false);
            this.cGroupBox13.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.cGroupBox14.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tp2PivotGrid.ResumeLayout(false);
            this.cPanel52.ResumeLayout(false);
            this.cPanel12.ResumeLayout(false);
            this.cPanel14.ResumeLayout(false);
            this.cGroupBox11.ResumeLayout(false);
            this.cPanel21.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.cPanel20.ResumeLayout(false);
            this.cGroupBox17.ResumeLayout(false);
            this.cPanel22.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.cPanel29.ResumeLayout(false);
            this.cPanel30.ResumeLayout(false);
            this.gbSelectX.ResumeLayout(false);
            this.cPanel31.ResumeLayout(false);
            this.cPanel23.ResumeLayout(false);
            this.cPanel24.ResumeLayout(false);
            this.gbSelectZ.ResumeLayout(false);
            this.cPanel25.ResumeLayout(false);
            this.cPanel26.ResumeLayout(false);
            this.cPanel27.ResumeLayout(false);
            this.gbSelectY.ResumeLayout(false);
            this.cPanel28.ResumeLayout(false);
            this.cPanel32.ResumeLayout(false);
            this.gbUnSelect.ResumeLayout(false);
            this.cGroupBox12.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.cPanel89.ResumeLayout(false);
            this.cGroupBox54.ResumeLayout(false);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash2)).EndInit();
            this.cPanel7.ResumeLayout(false);
            this.cGroupBox7.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.cGroupBox6.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash3)).EndInit();
            this.pnl1.ResumeLayout(false);
            this.gbBack.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbFlash.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBgAlpha)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash4)).EndInit();
            this.cPanel8.ResumeLayout(false);
            this.cGroupBox8.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash5)).EndInit();
            this.cPanel6.ResumeLayout(false);
            this.cGroupBox5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash6)).EndInit();
            this.tableLayoutPanel47.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
