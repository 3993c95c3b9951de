/*
 * Declares four enums whose members carry no explicit values, so each enum starts at zero and
 * counts up in declaration order.
 */
namespace briveZa {

    public enum iPictBinaryType {
        Normal,
        Binary,
        Outline
    };

    public enum iPictColorType {
        AC,
        TC,
        GM,
        LV
    };

    public enum iPictFamilyType {
        Sharp,
        Shade,
        Color,
        Layer
    };

    public enum iPictSharpType {
        SG,
        PF,
        SC,
        SD,
        SN,
        PA,
        SF
    };
}
