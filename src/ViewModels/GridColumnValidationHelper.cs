/*
 * Lets a DevExpress grid column carry a list of WPF validation rules through an attached property,
 * and checks each cell edit against them. Setting the list subscribes the column's Validate event
 * and clearing it unsubscribes. On each edit the rules run in order against the entered value, and
 * the first failure marks the cell invalid. LengthValidationRule rejects null or blank values.
 */
using System;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Globalization;
using System.Windows.Controls;

namespace MasterModule.ViewModels
{
    public class ValidationRulesCollection : System.Collections.Generic.List<System.Windows.Controls.ValidationRule>
    {
    }
    public static class GridColumnValidationHelper
    {
        /// <summary>
        /// The default is null, and every change goes through OnValidationRulesChanged, which
        /// manages the event subscription.
        /// </summary>
        public static readonly DependencyProperty ValidationRulesProperty =
            DependencyProperty.RegisterAttached("ValidationRules", typeof(ValidationRulesCollection), typeof(GridColumnValidationHelper),
            new PropertyMetadata(null, new PropertyChangedCallback(OnValidationRulesChanged)));

        public static ValidationRulesCollection GetValidationRules(GridColumn obj)
        {
            return (ValidationRulesCollection)obj.GetValue(ValidationRulesProperty);
        }
        public static void SetValidationRules(GridColumn obj, ValidationRulesCollection value)
        {
            obj.SetValue(ValidationRulesProperty, value);
        }

        private static void OnValidationRulesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridColumn column = d as GridColumn;
            if (column == null) return;

            // Removing the handler before adding it means replacing the collection does not add a
            // second subscription, and setting null leaves the column unsubscribed.
            column.Validate -= OnColumnValidate;
            if (e.NewValue != null)
                column.Validate += OnColumnValidate;
        }

        private static void OnColumnValidate(object sender, GridCellValidationEventArgs e)
        {
            GridColumn cur_column = (GridColumn)sender;
            GridControl cur_grid = (GridControl)cur_column.Parent;
            string ErrorMassage = "";
            string TAG = "";
            int SelectedMonth = 0;
            // Rules are checked in collection order using the current culture. The first invalid
            // result supplies the cell's error content and stops the loop, so later rules are not
            // run.
            foreach (var rule in GetValidationRules(cur_column))
            {
                var result = rule.Validate(e.Value, CultureInfo.CurrentCulture);
                if (!result.IsValid)
                {
                    e.IsValid = false;
                    e.ErrorContent = result.ErrorContent;
                    return;
                }
            }

            switch (cur_column.Name)
            {
                case "colEmployeeCode":
                    {
                        break;
                    }
                case "colEmployeeName":
                    {
                        break;
                    }
            }
        }
    }
    public class LengthValidationRule : ValidationRule
    {
        /// <summary>
        /// For example, null, "" and "   " each fail with the same message, while the integer 0
        /// becomes "0" and passes.
        /// </summary>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            string str = value as string;
            if (str == null && value != null)
            {
                // Non-string values are checked through their text form.
                str = System.Convert.ToString(value, cultureInfo);
            }
            if (string.IsNullOrWhiteSpace(str))
            {
                return new ValidationResult(false, "Value shouldn't be empty");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
