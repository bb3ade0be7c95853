/*
 * Maps a product compensation group to a display name and an integer value looked up in a fixed
 * static table. Setting CompensationGroupType is the only way Name and Value change. The setter
 * stores the new type and, when the table has an entry for it, copies that entry's name and
 * number.
 */
namespace Library.SelveTor.Portable.Utils.Barcode
{
    using System;
    using System.Collections.Generic;

    public class ProductCompensationGroup
    {
        private ProductCompensationGroupType _compensationGroupType = ProductCompensationGroupType.None;

        public ProductCompensationGroupType CompensationGroupType
        {
            get => _compensationGroupType;
            set
            {
                // Assigning the current type again does nothing. Because the field already starts
                // at None, the constructor's default None never triggers a lookup, leaving Name
                // empty and Value 0.
                if (_compensationGroupType != value)
                {
                    _compensationGroupType = value;
                    // A type missing from the table, such as None, leaves Name and Value at
                    // whatever the last mapped type set. For example, InternationalEconomy gives
                    // Name "International Economy" and Value 20.
                    if (compensations.TryGetValue(value, out var c))
                    {
                        Name = c.Item1;
                        Value = c.Item2;
                    }
                }
            }
        }

        public string Name { get; private set; } = string.Empty;

        public int Value { get; private set; } = 0;

        private static Dictionary<ProductCompensationGroupType, Tuple<string, int>> compensations = new Dictionary<ProductCompensationGroupType, Tuple<string, int>>()
        {
            { ProductCompensationGroupType.SelveTorTracked24, new Tuple<string, int>("SelveTor Tracked 24", 100) },
            { ProductCompensationGroupType.SelveTorTracked48, new Tuple<string, int>("SelveTor Tracked 48", 100) },
            { ProductCompensationGroupType.SelveTorSignedFor1stClass, new Tuple<string, int>("SelveTor Signed For® 1st Class", 50) },
            { ProductCompensationGroupType.SelveTorSignedFor2ndClass, new Tuple<string, int>("SelveTor Signed For 2nd Class", 50) },
            { ProductCompensationGroupType.SelveTor1stClass, new Tuple<string, int>("SelveTor 1st Class", 20) },
            { ProductCompensationGroupType.SelveTor2ndClass, new Tuple<string, int>("SelveTor 2nd Class", 20) },
            { ProductCompensationGroupType.InternationalStandard, new Tuple<string, int>("International Standard", 20) },
            { ProductCompensationGroupType.InternationalEconomy, new Tuple<string, int>("International Economy", 20) },
        };

        public ProductCompensationGroup(ProductCompensationGroupType compensationGroupType = ProductCompensationGroupType.None)
        {
            CompensationGroupType = compensationGroupType;
        }
    }
}
