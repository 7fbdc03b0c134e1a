namespace Quick
{
    partial class Form_Web_Taltano
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form_Web_Taltano
            // 
            this.Name = "Form_Web_Taltano";
            this.Text = "非接触型体温計の購入";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
