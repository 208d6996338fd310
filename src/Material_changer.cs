/*
 * Gives every listed renderer the same material, picked from matList by index; index must lie
 * inside matList.
 */
using UnityEngine;

public class Material_changer : MonoBehaviour
{
    public MeshRenderer[] MateriaList;
    public Material[] matList;


    public void MaterialTexturesChange(int index)
    {
        for (int i = 0; i < MateriaList.Length; i++)
        {
            MateriaList[i].GetComponent<MeshRenderer>().material = matList[index];
        }
    }
}
