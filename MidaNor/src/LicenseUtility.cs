using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MidaNor
{
    /// <summary>
    /// A licence key is 25 letters of a 32-letter alphabet, 5 bits each. The first 12 carry the
    /// registration code (6), the expiry in days from 2000-01-01 (3, 0 for no expiry), the seats
    /// (2) and the modules (1); the last 13 are a check value over them, so a mistyped or altered
    /// key does not load.
    /// </summary>
    public class LicenseUtility
    {
        public class Module
        {
            public enum States { Off, On }

            public States State = States.Off;
        }

        /// <summary>Days a trial licence runs from the day it is written.</summary>
        public const int TrialDays = 30;

        public static readonly DateTime UnlimitedTime = DateTime.MaxValue.Date;

        private const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private const int PayloadLength = 12, KeyLength = 25;
        private static readonly DateTime FirstDay = new DateTime(2000, 1, 1);
        private static readonly byte[] CheckSecret = Encoding.ASCII.GetBytes("ValmeRix licence check");

        /// <summary>The registration code of the name the licence is for (ConvertToCode).</summary>
        public string ComputerID = "";
        public DateTime ExpiredDate = DateTime.MinValue;
        public int Devices = 0;
        public Module Signing = new Module();

        public static string ConvertToCode(string name)
        {
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(name.Trim().ToUpperInvariant()));
            return new string(hash.Take(6).Select(b => Alphabet[b & 31]).ToArray());
        }

        /// <summary>The trial: every module on, one seat, expiring TrialDays from today.</summary>
        public static LicenseUtility GenerateTemporary(string regname)
        {
            LicenseUtility license = new LicenseUtility();
            license.ComputerID = ConvertToCode(regname);
            license.ExpiredDate = DateTime.Now.Date.AddDays(TrialDays);
            license.Devices = 1;
            license.Signing.State = Module.States.On;
            return license;
        }

        public string Generate()
        {
            int days = ExpiredDate == UnlimitedTime ? 0 : (int)(ExpiredDate.Date - FirstDay).TotalDays;
            string payload = ComputerID + ToLetters(days, 3) + ToLetters(Devices, 2) + ToLetters(Signing.State == Module.States.On ? 1 : 0, 1);
            return payload + Check(payload);
        }

        /// <summary>False, with nothing set, for an empty, mistyped or altered key.</summary>
        public bool Load(string key)
        {
            key = (key ?? "").Trim().ToUpperInvariant();
            if (key.Length != KeyLength || key.Any(c => Alphabet.IndexOf(c) < 0))
                return false;
            string payload = key.Substring(0, PayloadLength);
            if (key.Substring(PayloadLength) != Check(payload))
                return false;
            ComputerID = payload.Substring(0, 6);
            int days = FromLetters(payload.Substring(6, 3));
            ExpiredDate = days == 0 ? UnlimitedTime : FirstDay.AddDays(days);
            Devices = FromLetters(payload.Substring(9, 2));
            Signing.State = (FromLetters(payload.Substring(11, 1)) & 1) == 1 ? Module.States.On : Module.States.Off;
            return true;
        }

        private static string Check(string payload)
        {
            byte[] hash = new HMACSHA256(CheckSecret).ComputeHash(Encoding.ASCII.GetBytes(payload));
            return new string(hash.Take(KeyLength - PayloadLength).Select(b => Alphabet[b & 31]).ToArray());
        }

        private static string ToLetters(int value, int length)
        {
            char[] letters = new char[length];
            for (int i = length - 1; i >= 0; i--, value >>= 5)
                letters[i] = Alphabet[value & 31];
            return new string(letters);
        }

        private static int FromLetters(string letters)
        {
            return letters.Aggregate(0, (value, c) => value << 5 | Alphabet.IndexOf(c));
        }
    }
}
