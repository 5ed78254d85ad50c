namespace WhizzEdit.MultiLang
{
    public enum MultiLangType
    {
        /// <summary>
        /// EDefaultLang and ELangEng share value 0, so English is the default; ELangLast counts the
        /// languages.
        /// </summary>
        EDefaultLang = 0,
        ELangEng = 0,	// EEnglish
        ELangGer, // EGerman
        ELangFra, // EFrench	
        ELangIta, // EItalian	
        ELangSpa, // ESpanish	
        ELangRus, // ERussian	
        ELangCze, // ECzech		
        ELangPol, // EPolish
        ELangLast
    };
}
