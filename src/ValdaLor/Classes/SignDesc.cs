namespace ValdaLor.Classes {
    /// <summary>
    /// امضا / شرح
    /// </summary>
    public class SignDesc {

        /// <summary>
        /// فعال بودن امضا / شرح
        /// </summary>
        public bool SignEnable { get; set; }

        /// <summary>
        /// تعداد امضا
        /// </summary>
        public int SignCount { get; set; }

        /// <summary>
        /// امضا 1
        /// </summary>
        public string Sign1 { get; set; }

        /// <summary>
        /// امضا 2
        /// </summary>
        public string Sign2 { get; set; }

        /// <summary>
        /// امضا 3
        /// </summary>
        public string Sign3 { get; set; }

        /// <summary>
        /// امضا 4
        /// </summary>
        public string Sign4 { get; set; }

        /// <summary>
        /// فعال بودن امضای دیجیتال
        /// </summary>
        public bool SignDigitalEnable { get; set; }

        /// <summary>
        /// فعال بودن شرح صورت حساب
        /// </summary>
        public bool DescEnable { get; set; }

        /// <summary>
        /// شرح صورت حساب
        /// </summary>
        public string Desc { get; set; }

    }
}
