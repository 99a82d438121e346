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
            ISharedPreferencesEditor id = LoadActivity.Activity.GetSharedPreferences(fileName, FileCreationMode.Private).Edit();
            id.PutString(key, value);
            id.Commit();
        }

        public override string Read(string fileName, string key, string defValue)
        {
            ISharedPreferences id = LoadActivity.Activity.GetSharedPreferences(fileName, FileCreationMode.Private);
            return id.GetString(key, defValue);
        }
    }
}
