/*
 * Value struct for one dialogue entry: speaker kind and name, image name, text, and enum-driven
 * button, touch, highlight and game-touch choices.
 */
using UnityEngine;
using UnityEngine.UI;

public struct Dialogue
{
    public CharacterType characterType;
    public string name;
    public string atlasImageName;
    public string dialogueText;
    public OkeyButtonFun okeyButtonFun;
    public TouchFun touchFun;
    public CadrLight cadrLight;
    public GameTouch gameTouch;
};
