/*
 * Holds two internal version-string constants, with the missing-XML-documentation warning 1591
 * suppressed around them.
 */
#pragma warning disable 1591

class ProcessedByFody {
    internal const string FodyVersion = "3.0.3.0";
    internal const string RealmWeaver = "3.2.0.0";
}

#pragma warning restore 1591
