using UnityEngine;

public class A_Game_Loop : MonoBehaviour
{
    //	this is the pointer to self. lets scripts see into this script
    public static A_Game_Loop persistant;

    public float animation_frame;
    public int animation_current_clip;

    void Awake() {
        if (!persistant) {
            persistant = this;
        } else {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    // the main menu is built from the card in this app's scene
    void Start() {
        if (zBearCard.persistant) {
            zBearCard.persistant.get_main_menu_info();
        } else {
            zCatCard.persistant.get_main_menu_info();
        }
    }

    // ===========================================
    //
    //      Model Selection Screen
    //
    // ===========================================
    // a model select button calls this with the index of its model
    public void choose_model( int current_model ) {
        if (zBearCard.persistant) {
            zBearCard.persistant.load_model_default_info( current_model );
            zBearCard.persistant.load_animations_skins_backgrounds_and_labels( current_model );
        } else {
            zCatCard.persistant.load_model_default_info( current_model );
            zCatCard.persistant.load_animations_skins_backgrounds_and_labels( current_model );
        }
    }
}
