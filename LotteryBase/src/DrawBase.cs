/*
 * Holds the date, summary phase and draw time shared by past and upcoming draws, keeping the
 * original text of each and parsing the date and time into DateTime values when the object is
 * built.
 */
using System;

namespace LotteryBase
{
    public class DrawBase
    {
        //String状态的 日期
        public string DateSt { get; set; }

        //数值状态的 日期
        public DateTime Date { get; }

        //概要期号 比如50309期 是50种的第 309期
        public string PhaseSeve { get; }

        //String状态的 开奖时间
        public string DrawTimeSt { get; set; }

        //开奖时间
        public DateTime DrawTime { get; set; }
        public DrawBase(string date, string phaseSeve, string drawTime)
        {
            DateSt = date;
            // A date with no dash is read as compact yyyyMMdd and rewritten as yyyy-MM-dd before
            // parsing; a dashless string shorter than eight characters throws. DateSt still keeps
            // the original text.
            if (date.IndexOf("-") == -1)
                date = date.Remove(4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2);
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read; the same applies to drawTime below.
            Date = DateTime.Parse(date);
            PhaseSeve = phaseSeve;
            DrawTimeSt = drawTime;
            DrawTime = DateTime.Parse(drawTime);
        }

        public override string ToString()
        {
            string result = "";
            result += "DateSt:" + DateSt + "\r\n";
            result += "PhaseSeve:" + PhaseSeve + "\r\n";
            result += "DrawTime:" + DrawTimeSt;
            return result;
        }
    }
}
