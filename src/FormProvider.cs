/*
 * Lazily creates and hands out one shared LoginScreen and one shared PassVoltApplication, each
 * built on first access.
 */
namespace PassVolt
{
    public class FormProvider
    {
        private static LoginScreen _LoginScreen;
        public static LoginScreen LoginScreen
        {
            get
            {
                if (_LoginScreen == null)
                {
                    _LoginScreen = new LoginScreen();
                }
                return _LoginScreen;
            }
        }

        private static PassVoltApplication _mainApp;
        public static PassVoltApplication mainApp
        {
            get
            {
                if (_mainApp == null)
                {
                    _mainApp = new PassVoltApplication();
                }
                return _mainApp;
            }
            // Assigning null makes the next get build a fresh PassVoltApplication.
            set
            {
                _mainApp = value;
            }
        }
    }

}
