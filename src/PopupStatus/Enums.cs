/*
 * Icon colors and warning state kinds for a popup status display.
 */
namespace PopupStatus {
    public enum WarningIcon {
        Green = 0,
        Red = 1,
        Warning = 2,
    }

    public enum WarningStates {
        StartWarning = 0,
        ClearWarning = 1,
        Information = 2,
    }
}
