namespace PosCommons.CustomerScreen
{
    /// <summary>
    /// Customer screen (English): the weighing dialog mirrors product, unit price, weight, tare and amount here
    /// </summary>
    public class EnglishCustomerScreen : CustomerScreen
    {
        private static EnglishCustomerScreen screen;

        /// <summary>
        /// The one English customer screen; a new one is made after it was closed (disposed)
        /// </summary>
        public static new EnglishCustomerScreen getInstance()
        {
            if (screen == null || screen.IsDisposed)
                screen = new EnglishCustomerScreen();
            return screen;
        }

        public EnglishCustomerScreen() : base("Customer display", new[] { "Product:", "Unit price:", "Weight (kg):", "Tare (kg):", "Amount due:", "Amount:" })
        {
        }
    }
}
