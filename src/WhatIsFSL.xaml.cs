namespace FSLBuddyApp {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class WhatIsFSL : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Builds the What is FSL page from its XAML; it has no logic of its own.
        /// </summary>
        public WhatIsFSL() {
            this.InitializeComponent();
        }
    }
}
