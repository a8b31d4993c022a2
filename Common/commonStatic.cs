using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common.SmartePDSService;

namespace Common
{
    public static class commonStatic
    {
        private const string strCaption = "Smart ePDS";

        private static ObservableCollection<dbmlBusinessProcess> _dbmlBusinessProcessList = new ObservableCollection<dbmlBusinessProcess>();

        /// <summary>Every business process of the signed-in user; the shell loads it before any screen opens.</summary>
        public static ObservableCollection<dbmlBusinessProcess> dbmlBusinessProcessList
        {
            get { return _dbmlBusinessProcessList; }
            set { _dbmlBusinessProcessList = value ?? new ObservableCollection<dbmlBusinessProcess>(); }
        }

        public static void MessageBoxInformation(string strMessage)
        {
            MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void MessageBoxError(string strMessage)
        {
            MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult MessageBoxConfirmation(string strMessage)
        {
            return MessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        /// <summary>True when no date was entered: null or the default date.</summary>
        public static bool IsDateNull(DateTime? dtDate)
        {
            return !dtDate.HasValue || dtDate.Value == DateTime.MinValue;
        }

        /// <summary>
        /// The Verhoeff check digit scheme that Aadhaar numbers use: a number is valid when its last digit
        /// is the check digit of the digits before it.
        /// </summary>
        public static class VerhoeffAlgorithm
        {
            private static readonly int[,] d =
            {
                { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
                { 1, 2, 3, 4, 0, 6, 7, 8, 9, 5 },
                { 2, 3, 4, 0, 1, 7, 8, 9, 5, 6 },
                { 3, 4, 0, 1, 2, 8, 9, 5, 6, 7 },
                { 4, 0, 1, 2, 3, 9, 5, 6, 7, 8 },
                { 5, 9, 8, 7, 6, 0, 4, 3, 2, 1 },
                { 6, 5, 9, 8, 7, 1, 0, 4, 3, 2 },
                { 7, 6, 5, 9, 8, 2, 1, 0, 4, 3 },
                { 8, 7, 6, 5, 9, 3, 2, 1, 0, 4 },
                { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 }
            };

            private static readonly int[,] p =
            {
                { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
                { 1, 5, 7, 6, 2, 8, 3, 0, 9, 4 },
                { 5, 8, 0, 3, 7, 9, 6, 1, 4, 2 },
                { 8, 9, 1, 6, 0, 4, 3, 5, 2, 7 },
                { 9, 4, 5, 3, 1, 2, 8, 7, 6, 0 },
                { 4, 2, 8, 6, 5, 7, 3, 9, 0, 1 },
                { 2, 7, 9, 3, 8, 0, 6, 4, 1, 5 },
                { 7, 0, 4, 6, 9, 1, 3, 2, 5, 8 }
            };

            /// <summary>True when strNumber is all digits and its Verhoeff checksum is zero.</summary>
            public static bool validateVerhoeff(string strNumber)
            {
                if (string.IsNullOrEmpty(strNumber) || !strNumber.All(char.IsDigit))
                {
                    return false;
                }

                int c = 0;
                int[] digits = strNumber.Reverse().Select(ch => ch - '0').ToArray();
                for (int i = 0; i < digits.Length; i++)
                {
                    c = d[c, p[i % 8, digits[i]]];
                }
                return c == 0;
            }
        }
    }
}
