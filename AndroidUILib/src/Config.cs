/*
 * Stores and reads string settings in Android shared preferences, using one private preferences
 * file per fileName and LoadActivity.Activity as the context, so that activity must be set before
 * either call.
 */
using System.Text;

using Android.App;
using Android.Content;

using Java.Interop;
using Java.Security;

namespace AndroidUILib
{
    public class Config : LotteryBase.AConfig
    {
        public override void Write(string fileName, string key, string value)
        {
            ISharedPreferencesEditor editor = LoadActivity.Activity.GetSharedPreferences(fileName, FileCreationMode.Private).Edit();
            editor.PutString(key, value);
            // Commit writes to storage before returning, so a Read that follows sees the value.
            editor.Commit();
        }

        public override string Read(string fileName, string key, string defValue)
        {
            ISharedPreferences preferences = LoadActivity.Activity.GetSharedPreferences(fileName, FileCreationMode.Private);
            // Returns defValue when the key has never been written.
            return preferences.GetString(key, defValue);
        }
    }
}
