using System;
using System.Reflection;
using Cureos.Measures;

using GALRILOR.Metric.Quantities;

namespace GALRILOR.Metric
{
    /// <summary>
    /// Builds the unique unit names used as identifiers and the text shown to users for units and
    /// quantities.
    /// </summary>
    public static class HelperMethods
    {
        /// <summary>
        /// Throws on null or empty parts. Example: "PressureAbsolute" and "BarAbsolute" give
        /// "PressureAbsolute.BarAbsolute".
        /// </summary>
        public static string CreateUnitFullName(string quantityName, string unitName)
        {
            if(string.IsNullOrEmpty(quantityName))
            {
                throw new ArgumentNullException("quantity name cannot be empty");
            }
            if(string.IsNullOrEmpty(unitName))
            {
                throw new ArgumentNullException("unit name cannot be empty");
            }
            
            return string.Format("{0}.{1}", quantityName, unitName);
        }

        public static string GetName(this IUnit iUnit)
        {
            // Finds the public static field on the quantity type that holds this unit and returns
            // the field name. Renaming a field changes the stored name.
            foreach(var field in iUnit.Quantity.GetType().GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                var valueType = field.GetValue(null) as IUnit;
                // Compares references, so only the very instance held in the field matches.
                if(valueType == iUnit)
                {
                    return field.Name; 
                }
            }

            // An unmatched unit gets an empty name, which makes GetFullName throw in
            // CreateUnitFullName.
            return string.Empty;
        }

        /// <summary>
        /// Creates a unique name for a unit from the quantity name plus the unit name
        /// This should be able to be used for XML serialization
        /// </summary>
        public static string GetFullName(this IUnit iUnit)
        {
            var quantityName = iUnit.Quantity.GetName();
            var unitname = iUnit.GetName();
            return CreateUnitFullName(quantityName, unitname);
        }

        /// <summary>
        /// Gets a prettified name for presentation; unlike the other methods where the name should be a unique
        /// identifier, this one can show the abbreviation and the displayname
        /// </summary>
        public static string GetDisplayNameWithSymbol(this IUnit iUnit)
        {
            var displayname = iUnit.DisplayName;
            var symbol = iUnit.Symbol;
            if(string.IsNullOrEmpty(displayname))
            {
                return symbol;
            }
            else
            {
                // Example: "psi (name)" when a display name is set. Otherwise the symbol is shown
                // alone.
                return string.Format("{0} ({1})", symbol, displayname); 
            }
        }

        /// <summary>
        /// Determines if a unit is the standard unit for the quantity
        /// </summary>
        public static bool IsStandardUnit(this IUnit iUnit)
        {
            return iUnit.Quantity.StandardUnit == iUnit;
        }

        /// <summary>
        /// Returns the name of the quantity
        /// </summary>
        public static string GetName(this IQuantity iQuantity)
        {
            // The struct type name, so renaming a quantity type changes every full name built from
            // it.
            return iQuantity.GetType().Name;
        }

        /// <summary>
        /// Can be used to get prettified display names for the quantity, not meant for serialization
        /// </summary>
        public static string GetDisplayName(this IQuantity iQuantity)
        {
            return iQuantity.ToString();
        }
    }
}
