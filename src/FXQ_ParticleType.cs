/*
 * Serializable pairing of a particle Transform with its UI Button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

[Serializable]
public class FXQ_ParticleType
{
    public Transform m_Particles;
    public Button m_Buttons;
}
