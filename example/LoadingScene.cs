using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the Loading scene: the progress bar that loads Main, and InitApp.
    /// </summary>
    public static class LoadingScene
    {
        public static void Build()
        {
            Ui.music = null;
            GameObject canvas = Ui.Make("Canvas", (Transform)null);
            AsyncLoadScene loader = Ui.Add<AsyncLoadScene>("AsyncLoadScene", canvas);
            loader.progress = Ui.Add<Slider>("Progress", canvas);
            loader.progressText = Ui.Text("ProgressText", canvas, "0%");
            Ui.Add<InitApp>("InitApp", null);
        }
    }
}
