namespace GalroZa
{
    /// <summary>
    /// Pairs a field number with its name, both held as strings.
    /// </summary>
    public  class FieldNumName
    {
        public string FieldNum {  get; set; }
        public string FieldName { get; set; }
        public string AliasTitle { get; set; }
        public string MainTitle { get; set; }
        public bool IsUseSortSign { get; set; }
    }

}
