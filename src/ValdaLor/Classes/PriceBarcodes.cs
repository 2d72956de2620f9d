namespace ValdaLor.Classes {
    /// <summary>
    /// All values live in static fields, so they are shared by every caller in the process and a
    /// later assignment replaces the earlier one everywhere.
    /// </summary>
    public static class PriceBarcodes {
        /// <summary>
        /// Setters store values unchecked; nothing here ties the three barcode character counts
        /// together or rejects negative counts and amounts.
        /// </summary>
        private static bool priceBarcodeEnable;
        private static int productID;
        private static double productAmount;
        private static int barcodePreCount;
        private static int barcodeCount;
        private static int barcodePostCount;

        /// <summary>
        /// فعال بودن بارکد توازن قیمت
        /// </summary>
        public static bool PriceBarcodeEnable {
            get { return priceBarcodeEnable; }
            set { priceBarcodeEnable = value; }
        }

        /// <summary>
        /// کد کالای خریداری شده جهت توازن قیمت
        /// </summary>
        public static int ProductID {
            get { return productID; }
            set { productID = value; }
        }

        /// <summary>
        /// مبلغ کالای خریداری شده جهت توازن قیمت
        /// </summary>
        public static double ProductAmount {
            get { return productAmount; }
            set { productAmount = value; }
        }

        /// <summary>
        /// تعداد کاراکتر پیش بارکد
        /// </summary>
        public static int BarcodePreCount {
            get { return barcodePreCount; }
            set { barcodePreCount = value; }
        }

        /// <summary>
        /// تعداد کاراکتر بارکد
        /// </summary>
        public static int BarcodeCount {
            get { return barcodeCount; }
            set { barcodeCount = value; }
        }

        /// <summary>
        /// تعداد کاراکتر پس بارکد
        /// </summary>
        public static int BarcodePostCount {
            get { return barcodePostCount; }
            set { barcodePostCount = value; }
        }
    }
}
