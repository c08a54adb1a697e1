using UnityEngine;

public static class Constant
{
    // The box colour for each number 0..156: from yellow at 0 through orange and red to purple at 156.
    public static readonly Color32[] myColoresList = makeColores();

    static Color32[] makeColores()
    {
        Color32[] colores = new Color32[157];
        for (int i = 0; i < colores.Length; i++)
        {
            colores[i] = new Color32(255, (byte)(230 - i * 230 / 156), (byte)(i * 255 / 156), 255);
        }
        return colores;
    }
}
