/*
 * Abstract contract for writing and reading string values addressed by a file name and a key.
 */
namespace LotteryBase
{
    public abstract class AConfig
    {
        public abstract void Write(string fileName, string key, string value);
        public abstract string Read(string fileName, string key, string defValue);
    }
}
