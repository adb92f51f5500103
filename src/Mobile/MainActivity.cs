/*
 * Android entry activity for the MAUI app: it launches first under the splash theme, and the
 * listed display changes do not recreate it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Translator
{
    [Activity(
        Theme = "@style/Maui.SplashTheme",
        MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class MainActivity : MauiAppCompatActivity
    {
    }
}
