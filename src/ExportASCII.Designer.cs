using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan
{
    public partial class ExportASCII : System.Windows.Forms.Form
    {
        #region Private Declarations
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Tb_NomeFile;
        private System.Windows.Forms.ComboBox Cb_Separatore;
        private System.Windows.Forms.Label Lb_Estensione;
        private System.Drawing.Graphics g;
        private System.Drawing.Graphics e1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportASCII));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Cb_Separatore = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Tb_NomeFile = new System.Windows.Forms.TextBox();
            this.Lb_Estensione = new System.Windows.Forms.Label();
            this.Pn_Separatore = new System.Windows.Forms.Panel();
            this.PB_Esporta = new System.Windows.Forms.PictureBox();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Pn_Separatore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Esporta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.Items.AddRange(new object[] {
            "1) Pregeo Planimetrico",
            "2) Pregeo Altimetrico",
            "3) Dati grezzi con separatori",
            "4) Completo a separatori",
            "5) Riga unica a separatori",
            "6) Riga unica con dati in input"});
            this.comboBox1.Location = new System.Drawing.Point(12, 145);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(347, 30);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "Separator:";
            // 
            // Cb_Separatore
            // 
            this.Cb_Separatore.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cb_Separatore.Items.AddRange(new object[] {
            "|",
            "/",
            "-",
            "_",
            ","});
            this.Cb_Separatore.Location = new System.Drawing.Point(132, 0);
            this.Cb_Separatore.Name = "Cb_Separatore";
            this.Cb_Separatore.Size = new System.Drawing.Size(82, 30);
            this.Cb_Separatore.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "File Name: ";
            // 
            // Tb_NomeFile
            // 
            this.Tb_NomeFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tb_NomeFile.Location = new System.Drawing.Point(10, 48);
            this.Tb_NomeFile.Name = "Tb_NomeFile";
            this.Tb_NomeFile.Size = new System.Drawing.Size(286, 29);
            this.Tb_NomeFile.TabIndex = 1;
            // 
            // Lb_Estensione
            // 
            this.Lb_Estensione.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Estensione.ForeColor = System.Drawing.Color.White;
            this.Lb_Estensione.Location = new System.Drawing.Point(312, 51);
            this.Lb_Estensione.Name = "Lb_Estensione";
            this.Lb_Estensione.Size = new System.Drawing.Size(93, 27);
            this.Lb_Estensione.TabIndex = 0;
            this.Lb_Estensione.Text = ".DAT";
            // 
            // Pn_Separatore
            // 
            this.Pn_Separatore.Controls.Add(this.Cb_Separatore);
            this.Pn_Separatore.Controls.Add(this.label2);
            this.Pn_Separatore.Location = new System.Drawing.Point(12, 210);
            this.Pn_Separatore.Name = "Pn_Separatore";
            this.Pn_Separatore.Size = new System.Drawing.Size(214, 28);
            this.Pn_Separatore.TabIndex = 3;
            this.Pn_Separatore.Visible = false;
            // 
            // PB_Esporta
            // 
            this.PB_Esporta.Image = ((System.Drawing.Image)(resources.GetObject("PB_Esporta.Image")));
            this.PB_Esporta.Location = new System.Drawing.Point(337, 247);
            this.PB_Esporta.Name = "PB_Esporta";
            this.PB_Esporta.Size = new System.Drawing.Size(64, 64);
            this.PB_Esporta.TabIndex = 8;
            this.PB_Esporta.TabStop = false;
            this.PB_Esporta.Click += new System.EventHandler(this.PB_Esporta_Click);
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(407, 247);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 7;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(411, 32);
            this.label1.TabIndex = 5;
            this.label1.Text = "Choose the export method:";
            // 
            // ExportASCII
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(483, 323);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Esporta);
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.Lb_Estensione);
            this.Controls.Add(this.Tb_NomeFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Pn_Separatore);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(5, 42);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportASCII";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ExportASCII_Load);
            this.Pn_Separatore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Esporta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Private Declarations
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TextBox TextBoxDaModificare = new System.Windows.Forms.TextBox();
        private System.Windows.Forms.Panel Pn_Separatore;
        private System.Windows.Forms.PictureBox PB_Annulla;
        private System.Windows.Forms.PictureBox PB_Esporta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ComboBoxDaModificare = new System.Windows.Forms.ComboBox();
		private System.ComponentModel.IContainer components;
		
		public ExportASCII()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			g = this.CreateGraphics();
            e1 = this.CreateGraphics();
		}
	}
}
