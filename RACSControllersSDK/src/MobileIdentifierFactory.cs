/*
 * Builds and checks signed mobile identifier strings. Create turns a device id, card code and
 * validity dates into ordered KEY=VALUE lines, computes a keyed HMAC over those pairs and appends
 * it as a UNIQUE line. Validate parses such text back into pairs and pulls out the UNIQUE value.
 * It then recomputes the HMAC over the remaining pairs, in their received order and with the given
 * key, and compares the two. Both sides must use the same key and the same line separator,
 * Environment.NewLine.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace RACSControllersSDK
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Security.Cryptography;

    public class MobileIdentifierFactory
    {
        /// <summary>
        /// The dates are written with DateTime.ToString(), so their text follows the current
        /// culture at creation; Validate never reparses them and only hashes the received text.
        /// </summary>
        public static string Create(string deviceId, string cardCode, DateTime validFrom, DateTime validTo, string hashKey)
        {
            // Resulting format that will be sent back 

            string mobileIdentifierString = string.Empty;

            // A list of all of the key/value pairs

            List<KeyValuePair<string, string>> mobileIdentifierComponentsList = GenerateKeyValuePairList(deviceId, cardCode, validFrom, validTo);

            // Generate the Final Checksum

            string checksum = GenerateChecksum(mobileIdentifierComponentsList, hashKey);

            // Now append it to the key/value list of pairs

            mobileIdentifierString =  GenerateMobileCardString(mobileIdentifierComponentsList, checksum);

            return mobileIdentifierString;
        }

        /// <summary>
        /// Returns false when the text has no UNIQUE line, since the extracted checksum is then
        /// empty and a recomputed one is not; a change to a key, value, pair order or hash key
        /// gives a different recomputed checksum.
        /// </summary>
        public static bool Validate(string mobileCardString, string hashKey)
        {
            bool identifierIsValid = false;

            // Next we need to expand the incoming string

            List<KeyValuePair<string, string>> keyValuePairList = ExtractKeyValuePairList(mobileCardString);

            // And we need to extract the OLD checksum

            string oldChecksum = ExtractChecksum(keyValuePairList);

            // Remove the checksum from the key value pair list since we do not include it when building a checksum.

            keyValuePairList = RemoveChecksum(keyValuePairList);

            // Create our own checksum based on the key/value data passed in.

            string ourChecksum = GenerateChecksum(keyValuePairList, hashKey);

            // Now compare the two

            identifierIsValid = oldChecksum.Equals(ourChecksum);

            return identifierIsValid;
        }

        /// <summary>
        /// Drops every UNIQUE pair, not just the first, and keeps the rest in order so the
        /// recomputed checksum lines up with the one made at creation.
        /// </summary>
        private static List<KeyValuePair<string, string>> RemoveChecksum(List<KeyValuePair<string, string>> keyValuePairList)
        {
            List<KeyValuePair<string, string>> resultsList = new List<KeyValuePair<string, string>>();

            foreach (KeyValuePair<string, string> keyValuePair in keyValuePairList)
            {
                if (!keyValuePair.Key.Equals("UNIQUE"))
                {
                    resultsList.Add(keyValuePair);
                }
            }

            return resultsList;
        }

        /// <summary>
        /// Takes the value of the first UNIQUE pair; with none present the result stays empty.
        /// </summary>
        private static string ExtractChecksum(List<KeyValuePair<string, string>> keyValuePairList)
        {
            string checksum = string.Empty;

            foreach (KeyValuePair<string, string> keyValuePair in keyValuePairList)
            {
                if (keyValuePair.Key.Equals("UNIQUE"))
                {
                    checksum = keyValuePair.Value;
                    break;
                }
            }

            return checksum;
        }

        private static List<KeyValuePair<string, string>> ExtractKeyValuePairList(string mobileCardString)
        {
            List<KeyValuePair<string, string>> keyValuePairList = new List<KeyValuePair<string, string>>();

            KeyValuePair<string, string> keyValuePair;

            // Splits on Environment.NewLine to match the AppendLine calls in
            // GenerateMobileCardString; the empty piece after the final line break has no '=' and
            // is skipped.
            string[] keyValuePairStrings = mobileCardString.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            foreach (var keyValuePairString in keyValuePairStrings)
            {
                if (keyValuePairString.Contains('='))
                {
                    // Only the text between the first and second '=' becomes the value; the
                    // checksum has its '=' padding trimmed, so it passes through this split whole.
                    string[] keyValueStrings = keyValuePairString.Split('=');

                    keyValuePair = new KeyValuePair<string, string>(keyValueStrings[0], keyValueStrings[1]);

                    keyValuePairList.Add(keyValuePair);
                }
            }

            return keyValuePairList;
        }

        private static string GenerateMobileCardString(List<KeyValuePair<string, string>> keyValuePairList, string checksum)
        {
            string mobileCardString = string.Empty;

            // The checksum pair is added to the caller's own list, so that list holds UNIQUE
            // afterwards.
            KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>("UNIQUE", checksum);

            keyValuePairList.Add(keyValuePair);

            StringBuilder stringBuilder = new StringBuilder();

            
            foreach (KeyValuePair<string, string> keyValue in keyValuePairList)
            {
                stringBuilder.Append(keyValue.Key);
                stringBuilder.Append('=');
                stringBuilder.AppendLine(keyValue.Value);
            }

            mobileCardString = stringBuilder.ToString();

            return mobileCardString;
        }

        private static string GenerateChecksum(List<KeyValuePair<string, string>> keyValuePairList, string hashKeyString)
        {
            string checksum = string.Empty;

            StringBuilder stringBuilder = new StringBuilder();

            // Keys and values are joined with no separators, e.g. DEVICEID=abc and CARDCODE=12
            // hash as "DEVICEIDabcCARDCODE12", so pair order matters.
            foreach (KeyValuePair<string, string> keyValuePair in keyValuePairList)
            {
                 stringBuilder.Append(keyValuePair.Key);
                 stringBuilder.Append(keyValuePair.Value);
            }

            // HMAC.Create() returns the platform's default HMAC algorithm; Create and Validate
            // both go through here, so on one machine they use the same algorithm.
            HMAC hmac = HMAC.Create();

            // The key and message are ASCII-encoded, so any character outside ASCII becomes '?'
            // before hashing.
            byte[] keyByte = Encoding.ASCII.GetBytes(hashKeyString);

            hmac.Key = keyByte;

            string temp = stringBuilder.ToString();

            byte[] keyBytes = Encoding.ASCII.GetBytes(temp);

            byte[] hashBytes = hmac.ComputeHash(keyBytes);

            checksum = Convert.ToBase64String(hashBytes, Base64FormattingOptions.None);

            // TrimEnd removes all trailing '=' at once; e.g. a 20-byte hash encodes to 28
            // characters ending in one '=', leaving 27.
            while (checksum.EndsWith("="))
            {
                checksum = checksum.TrimEnd('=');
            }

            return checksum;
        }

        private static List<KeyValuePair<string, string>> GenerateKeyValuePairList(string deviceId, string cardCode, DateTime validFrom, DateTime validTo)
        {
            List<KeyValuePair<string, string>> mobileIdentifierComponentsList = new List<KeyValuePair<string,string>>();

            KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>("DEVICEID", deviceId);

            mobileIdentifierComponentsList.Add(keyValuePair);

            keyValuePair = new KeyValuePair<string, string>("CARDCODE", cardCode);

            mobileIdentifierComponentsList.Add(keyValuePair);

            keyValuePair = new KeyValuePair<string, string>("VALIDFROM", validFrom.ToString());

            mobileIdentifierComponentsList.Add(keyValuePair);

            keyValuePair = new KeyValuePair<string, string>("VALIDTO", validTo.ToString());

            mobileIdentifierComponentsList.Add(keyValuePair);

            return mobileIdentifierComponentsList;
        }
    }
}
