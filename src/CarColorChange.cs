/*
 * Gives a car a random body material on start and, after DisableTime seconds, turns off all of its
 * rotation tweens.
 */
using UnityEngine;
#pragma warning disable CS0618
public class CarColorChange : MonoBehaviour {

    public Material[] CarColorList;
    public MeshRenderer bodyMesh;
    public TweenRotation[] tweenRotaionList;
    public float DisableTime;
    void Start () {
    ApplyRandomCarColor();
    Invoke("FinishedPoint",DisableTime);
}

void ApplyRandomCarColor() {
    // Integer Random.Range excludes its upper bound, so any index from 0 to the last material can
    // be chosen.
    bodyMesh.material=CarColorList[Random.Range(0,CarColorList.Length)];
}

public void FinishedPoint() {
    for(int i=0;i<tweenRotaionList.Length;i++) {
        tweenRotaionList[i].enabled=false;
    }

}
}
