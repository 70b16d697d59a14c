/*
 * Finds which supported converter model a DCDCConverter is by testing each ConverterModelType's
 * signature predicate in list order. The first match comes back as an Option, and None means no
 * model matched. Signatures built by defaultSignature compare the converter's part number with the
 * model name after trimming both, so a converter with no part number matches nothing.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melmetix.Core
{
    public class ConverterModelTypeOps
    {
        public static Func<DCDCConverter, bool> defaultSignature(string name)
        {
            return delegate (DCDCConverter converter)
            {
                // A missing PartNumber falls through to getOrElse(false). Only surrounding
                // whitespace is ignored, so " LGA50D-01DADJJ " matches "LGA50D-01DADJJ", while a
                // lowercase part number does not.
                return converter.PartNumber.map((string p) => p.Trim().Equals(name.Trim())).getOrElse(false);
            };
        }
        
        public static bool matchModelType(DCDCConverter converter, ConverterModelType model)
        {
            return model.Signature(converter);
        }

        /// <summary>
        /// Order matters because the first matching entry wins. Several part numbers share one
        /// property set.
        /// </summary>
        public static readonly List<ConverterModelType> SUPPORTED_MODELS = new List<ConverterModelType>() 
        {
            new ConverterModelType("LGA80D-00DADJJ", SupportedConverterProperties.lga80DProperties),
            new ConverterModelType("LGA50D-01DADJJ", SupportedConverterProperties.lga50DProperties),
            new ConverterModelType("LGA50D-01DADJSBJ", SupportedConverterProperties.lga50DProperties),
            new ConverterModelType("LGA50D-01DADJLPJ", SupportedConverterProperties.lga50D01DADJLPJProperties),
            new ConverterModelType("LGA50D-01DADJLP1J", SupportedConverterProperties.lga50D01DADJLPJProperties),
        };

        public static Option<ConverterModelType> findModelType(DCDCConverter converter)
        {
            return findModelType(converter, SUPPORTED_MODELS);
        }

        public static Option<ConverterModelType> findModelType(DCDCConverter converter, List<ConverterModelType> from)
        {
            // FindIndex gives -1 when no signature matches, which maps to None below.
            int indexFoundModel = from.FindIndex(delegate (ConverterModelType t)
            {
                return matchModelType(converter, t);
            });

            if (indexFoundModel >= 0)
            {
                return Op.Some(from[indexFoundModel]);
            }
            else
            {
                return Op.None<ConverterModelType>();
            }
        }
    }
}
