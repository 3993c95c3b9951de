/*
 * Holds one chosen operation from each family that the toolbox can pass to a processing dialog. It
 * is a plain set of public enum fields with no logic, so any field left unset keeps its enum's
 * zero value.
 */
using iUtility;

namespace briveZa
{
    /// <summary>
    /// ツールボックスから処理画面へ渡す処理の種類
    /// </summary>
    public class iPictExecTypes
    {
        public iEnum.PictFamilyType fType;
        public iEnum.ImageType iType;
        public iEnum.PictBinaryType bType;
        public iEnum.PictSharpType sharpType;
        public iEnum.PictColorType colorType;
        public iEnum.PictLayerType layerType;
        public iEnum.PictBorderType borderType;
        public iEnum.PictAreaType areaType;
        public iEnum.PictFormType formType;
        public iEnum.PictReplaceType replaceType;
        public iEnum.iPictLabelerType labelerType;
    }
}
