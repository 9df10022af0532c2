namespace PriteVik {
    partial class FChangePassword {
      
        private System.ComponentModel.IContainer components = null;

      
     
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
