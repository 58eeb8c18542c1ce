partial class MainForm
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.promptLabel = new System.Windows.Forms.Label();
        this.answerTextBox = new System.Windows.Forms.TextBox();
        this.statusStrip = new System.Windows.Forms.StatusStrip();
        this.correctCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.wrongCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.totalCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.streakLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.bestStreakLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.statusStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // promptLabel
        // 
        this.promptLabel.Location = new System.Drawing.Point(12, 9);
        this.promptLabel.Size = new System.Drawing.Size(400, 40);
        this.promptLabel.TabIndex = 1;
        // 
        // answerTextBox
        // 
        this.answerTextBox.Location = new System.Drawing.Point(12, 52);
        this.answerTextBox.Size = new System.Drawing.Size(400, 20);
        this.answerTextBox.TabIndex = 0;
        this.answerTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.answerTextBox_KeyDown);
        // 
        // statusStrip
        // 
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.correctCountLabel,
        this.wrongCountLabel,
        this.totalCountLabel,
        this.streakLabel,
        this.bestStreakLabel});
        this.statusStrip.Location = new System.Drawing.Point(0, 89);
        this.statusStrip.Size = new System.Drawing.Size(424, 22);
        this.statusStrip.TabIndex = 2;
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(424, 111);
        this.Controls.Add(this.statusStrip);
        this.Controls.Add(this.answerTextBox);
        this.Controls.Add(this.promptLabel);
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
