namespace Galnetia
{
    /** State of a modem line: LOW while the line is asserted. */
    public enum PinState { LOW, HIGH }

    /** Addresses of the configuration memory that the program reads by name. */
    public static class PARAM_ADDR
    {
    public const byte RF_CHANNEL = 0x00;
    public const byte RF_POWER = 0x01;
    public const byte MBUS_MODE = 0x03;
    /** The C-field, labelled C-FIELD on the form. */
    public const byte DESTINATION_ID = 0x3B;
    }
}
