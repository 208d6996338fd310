/*
 * Gives every listed sticker renderer the same material, picked from matList by index; index must
 * lie inside matList.
 */
using UnityEngine;

public class Stickers : MonoBehaviour
{
    public MeshRenderer[] stickersList;
    public Material[] matList;


    public void StickersTexturesChange(int index)
    {
        for (int i = 0; i < stickersList.Length; i++)
        {
            stickersList[i].GetComponent<MeshRenderer>().material = matList[index];
        }
    }
}
