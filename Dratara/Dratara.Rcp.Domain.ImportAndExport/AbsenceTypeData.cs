namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// An attendance type counted in whole days (an absence or leave).
    /// </summary>
    public class AbsenceTypeData
    {
        public string Code { get; set; }

        public int ColorCode { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }

        public string Name { get; set; }

        public bool Predefined { get; set; }

        public string PredefinedCode { get; set; }

        public bool ToWorkTime { get; set; }

        public bool IsLeave { get; set; }
    }
}
