namespace FSLBuddyApp {
    
    
    /// <summary>
    /// WhatIsFSL
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class WhatIsFSL : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// WhatIsFSL
        /// </summary>
        public WhatIsFSL() {
            this.InitializeComponent();
        }
    }
}
