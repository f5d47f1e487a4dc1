/*
 * Supplies the bear edition's settings through the shared ModelCard static fields: app title and
 * credits for the main menu, then camera, skin, platform, background, lighting, animation and bone
 * tables once a model is chosen. One instance is kept across scene loads through the persistant
 * reference. get_main_menu_info fills the menu fields, while load_model_default_info and
 * load_animations_skins_backgrounds_and_labels take the selected model index, and only index 0 has
 * bear data. Animation labels are written into scene Text objects found by name, so those objects
 * must be present when the animation setup runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class zBearCard : MonoBehaviour
{
    //	this is the pointer to self. lets scripts see into this script
    public static zBearCard persistant;
    public const string iap_full_version = "com.mivomex.bearmannequin.fullversion";

    /// <summary>
    /// The first instance to wake stores itself in persistant; any later copy destroys its own
    /// GameObject, which Unity carries out at the end of the frame rather than immediately.
    /// </summary>
    void Awake() {
        if (!persistant) {
            persistant = this;
        } else {
            Destroy(gameObject);
        }
        // Keeps the object alive across scene loads, so the static reference still points at a
        // live component after a new scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// Fills the menu-level ModelCard fields before any model is chosen. number_of_models must be
    /// assigned before model_prefab_name is sized from it, and with a value of 1 the array has a
    /// single slot.
    /// </summary>
    public void get_main_menu_info() {
        // this function is required
        // tells main menu script what the app to be named

        ModelCard.platform_type = 0;

        ModelCard.contains_in_app_purchases = true;
        ModelCard.activate_split_test = true;
        ModelCard.contains_trial = false;

        ModelCard.app_title = "Bear Mannequin";
        ModelCard.app_subject = "Bear";
        ModelCard.app_description = "Poseable 3D Bear for Drawing";

        ModelCard.number_of_models = 1; // Now let's set how many models we are giving the user to choose from.
        ModelCard.choose_model_screen_title = "Choose a Bear!"; // this is the big title at the top of the menu screen after selecting your model.
        ModelCard.model_prefab_name = new string[ ModelCard.number_of_models ]; // make space for the model prefab names

        // Slot 0 is the only valid index because the array length is 1; writing slot 1 would throw
        // IndexOutOfRangeException.
        ModelCard.model_prefab_name [ 0 ] = "Models/3dx_triceratops";

        // credit_start opens the list, each credit_add appends one entry and credit_end closes it;
        // the forest platform and background setup runs inside that bracket.
        ModelCard.credit_start(15); // start displaying credits starting at 15 pixels.
        ModelCard.credit_add("Brown Bear", "Alex Sample", "https://www.assetstore.unity3d.com/#!/content/69149?aid=AFFILIATE_ID", 90, 90, "Model_Resources/icon_512_trex");
        load_background_and_platform_options_of_forest();
        ModelCard.credit_end();
    }

    /// <summary>
    /// Only model_id 0 has bear values; any other id falls back to ModelCard.load_default_values
    /// and gets neither these light values nor the bone table.
    /// </summary>
    public void load_model_default_info(int model_id) {
        // is not required
        // model_id = is the index of the model that was pressed on the Model Selection Screen . also, the current_model value.
        if (model_id == 0) {
            ModelCard.model_name = "Bear";

            // stand up transforms
            ModelCard.starting_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
            // Euler (0, -180, 0) is a half turn about the vertical Y axis, so the bear starts
            // turned 180 degrees from its prefab facing.
            ModelCard.starting_rotation = Quaternion.Euler( new Vector3 ( 0.0f , -180.0f , 0.0f ) );

            // camera transforms
            ModelCard.default_camera_position = new Vector3 ( -3.32f , 1.61f , -6.0f );
            ModelCard.default_camera_rotation = Quaternion.Euler( new Vector3 ( 7.0f , 29.73f , 0.0f ) );
            ModelCard.default_camera_fov = 21.06f;

            // skins
            ModelCard.uses_skin_option_1 = true;
            ModelCard.skin_option_1_label_name = "Fur";
            // Default fur index 1 is set here, before the eight-entry material table exists; that
            // table is built later in load_skin_options_of_js_bear.
            ModelCard.default_skin_option_1 = 1;
            ModelCard.skin_option_1_bodypart_name = new string [ 1 ]; // there are 1 bodyparts
            ModelCard.skin_option_1_bodypart_name [ 0 ] = "MOUNTAIN_DRAGON" ;
            ModelCard.uses_skin_option_2 = false;
            ModelCard.uses_skin_option_3 = false;

            // platforms
            ModelCard.uses_platform_options = true;
            ModelCard.default_platform = 5;

            // backgrounds
            ModelCard.default_background = 23;

            // lighting
            ModelCard.default_light_0_intensity = 1.00f;
            // Light 0 runs at full strength and light 1 a little weaker at 0.87, while lights 2
            // and 3 are switched off with zero intensity.
            ModelCard.default_light_1_intensity = 0.87f;
            ModelCard.default_light_2_intensity = 0.00f;
            ModelCard.default_light_3_intensity = 0.00f;

            set_body_part_names_and_order_of_js_bear();
        } else {
            ModelCard.load_default_values();
        }
    }

    /// <summary>
    /// Posing-screen setup for the loaded model, in this order: animation buttons, skin materials
    /// and thumbnails, then platforms and backgrounds. Any id but 0 does nothing, leaving the
    /// ModelCard tables and button labels as they were.
    /// </summary>
    public void load_animations_skins_backgrounds_and_labels( int model_id ) {
        // is not required
        // model_id is the index of the current loaded model
        if (model_id == 0) {
            load_button_names_and_animations_of_js_bear();
            load_skin_options_of_js_bear();
            load_background_and_platform_options_of_forest();
        }
    }

    // ===========================================
    //
    //      Set Skins
    //
    // ===========================================
    private void load_skin_options_of_js_bear() {

        // One row because this app has one model, and eight columns, one per fur choice, indexed 0
        // to 7. Thumbnails and button disabling follow only after every column is filled.
        ModelCard.skin_option_1_materials = new string [ 1 , 8 ]; // internal_model_id , number_of_materials
        ModelCard.skin_option_1_materials [ 0 , 0 ] = "Materials_Models/mat_bear_default";
        ModelCard.skin_option_1_materials [ 0 , 1 ] = "Materials_Models/mat_bear_normal";
        ModelCard.skin_option_1_materials [ 0 , 2 ] = "Materials_Models/mat_bear_polar";
        ModelCard.skin_option_1_materials [ 0 , 3 ] = "Materials_Models/mat_bear_blueice";
        ModelCard.skin_option_1_materials [ 0 , 4 ] = "Materials_Models/mat_bear_blackandwhite";
        ModelCard.skin_option_1_materials [ 0 , 5 ] = "Materials_Models/mat_bear_stone";
        ModelCard.skin_option_1_materials [ 0 , 6 ] = "Materials_Models/mat_bear_gold";
        ModelCard.skin_option_1_materials [ 0 , 7 ] = "Materials_Models/mat_bear_silhouette";

        ModelCard.load_skin_1_thumbs("icon_mountain_dragon_");

        ModelCard.disable_all_skin_buttons_we_dont_need();
    }
    // ===========================================================
    //
    //      Set Platforms and Backgrounds
    //
    // ===========================================================
    private void load_background_and_platform_options_of_forest() {
        // =====================================
        //      Set Platforms
        // =====================================
        ModelCard.set_platform_begin( 7 );
        // set_platform_begin was given 7, matching the seven set_platform calls before
        // set_platform_end; adding or removing a platform means changing that count too.
        ModelCard.set_platform("grass");
        ModelCard.set_platform("dirt");
        ModelCard.set_platform("hardwood");
        ModelCard.set_platform("tile");
        ModelCard.set_platform("stonyground");
        ModelCard.set_platform("mud");
        ModelCard.set_platform("roots");
        ModelCard.set_platform_end();

        // =====================================
        //      Set Backgrounds
        // =====================================

        ModelCard.set_background_sprite_begin( 5 );
        // The sprite count of 5 matches the five images below. Skyboxes form a separate list with
        // their own count of 4 for four entries, and both counts must stay equal to their entries.
        ModelCard.set_background_image("cloudysky");
        ModelCard.set_background_image("space");
        ModelCard.set_background_image("spotlight");
        ModelCard.set_background_image("arolla_pine_mountain");
        ModelCard.set_background_image("wolfsklamm_forest");
        ModelCard.set_background_sprite_end();

        ModelCard.set_background_skybox_begin( 4 );
        ModelCard.set_background_skybox("basic_blue");
        ModelCard.set_background_skybox("basic_grass");
        ModelCard.set_background_skybox("basic_sand");
        ModelCard.set_background_skybox("arolla_pine_mountain");
        ModelCard.set_background_skybox_end();
    }

    // ===========================================
    //
    //      Load Buttons, Animations, and Text on Buttons
    //
    // ===========================================
    private void load_button_names_and_animations_of_js_bear() {
        // The array length and number_of_clips are both 18, matching the 18 set_ani_name_label
        // calls below. A nineteenth call would throw IndexOutOfRangeException inside
        // set_ani_name_label.
        ModelCard.animation_name = new string [ 18 ];
        ModelCard.number_of_clips = 18;

        // Clip 0 is the first name registered below, Idle, so the game loop singleton starts on
        // it; the 0.031 frame value is passed over as it stands.
        A_Game_Loop.persistant.animation_frame = 0.031f;
        A_Game_Loop.persistant.animation_current_clip = 0;

        // c is the write cursor shared with set_ani_name_label and must restart at 0. On a second
        // load it would otherwise still be 18, and the first write would fall outside the array.
        c = 0;

        // [ an_code_name ] , [ label_name_on_button ]
        set_ani_name_label("Idle",          "Idle"); // default
        set_ani_name_label("WalkForward",   "Walk");
        set_ani_name_label("RunForward",    "Run");
        set_ani_name_label("Attack",        "Attack");
        set_ani_name_label("WalkAttack",    "Walk Attack");
        set_ani_name_label("RunAttack",     "Run Attack");
        set_ani_name_label("TurnLeft",      "Turn Left");
        set_ani_name_label("TurnRight",     "Turn Right");
        set_ani_name_label("WalkLeft",      "Walk Left");
        set_ani_name_label("WalkRight",     "Walk Right");
        set_ani_name_label("RunLeft",       "Run Left");
        set_ani_name_label("RunRight",      "Run Right");
        set_ani_name_label("StandUp",       "Stand Up");
        set_ani_name_label("StandIdle",     "Standing");
        set_ani_name_label("StandAttack",   "Stand Attack");
        set_ani_name_label("SwimForward",   "Swim");
        set_ani_name_label("Rebirth",       "Laying Get Up");
        set_ani_name_label("Death",         "Death");
        // After the 18 calls c is 18, so the buttons from index 18 onward are the ones passed for
        // disabling.
        ModelCard.disable_the_rest_of_buttons_starting_with( c );
    }

    /// <summary>
    /// Instance field, declared after the methods that use it, holding the next free index into
    /// animation_name and the next lbl_anim_ label name.
    /// </summary>
    int c = 0;
    /// <summary>
    /// Stores the code name at index c, writes the button text into the scene object named
    /// lbl_anim_ followed by c, then advances c. GameObject.Find returns null when no active object
    /// has that name, and GetComponent would then throw, so lbl_anim_0 to lbl_anim_17 must exist
    /// and be active.
    /// </summary>
    void set_ani_name_label( string code_name , string label_name ) {
        ModelCard.animation_name [ c ] = code_name;
        GameObject.Find("lbl_anim_" + c).GetComponent<Text>().text = label_name;
        c ++;
    }

    // is needed for body part select buttons.
    private void set_body_part_names_and_order_of_js_bear() {

        // 59 matches the 59 set_bone calls that follow, so this count must change whenever a bone
        // is added or removed.
        ModelCard.number_of_bones( 59  );
        ModelCard.body_origin_index = 2;

        //                     skeleton bone name                     clean name                   elbowmode pose orient origin
        ModelCard.set_bone("Pelvis","Spine Base",1,0,2,-1);
        ModelCard.set_bone("Spine.1","Lower Back",1,0,2,-1);
        ModelCard.set_bone("Spine.2","Mid Back",1,0,2,-1);
        ModelCard.set_bone("Spine.3","Shoulder Girdle",1,0,2,-1);
        ModelCard.set_bone("Neck.1","Neck 1",1,0,2,-1);
        ModelCard.set_bone("Neck.2","Neck 2",1,0,2,-1);
        ModelCard.set_bone("Head","Head",1,0,2,-1);

        ModelCard.set_bone("Joe","Jaw",2,0,1,0);
        ModelCard.set_bone("Joe_L","Jaw Left Lip",1,2,0,-1);
        ModelCard.set_bone("Joe_R","Jaw Right Lip",1,2,0,-1);
        ModelCard.set_bone("Mouth_L","Mouth Left Lip",1,2,0,-1);
        ModelCard.set_bone("Mouth_R","Mouth Right Lip",1,2,0,-1);
        ModelCard.set_bone("Tongue.1","Tongue Back",2,0,1,-1);
        ModelCard.set_bone("Tongue.2","Tongue Mid",2,0,1,-1);
        ModelCard.set_bone("Tongue.003","Tongue Tip",2,0,1,-1);

        ModelCard.set_bone("Ear_L","Left Ear",2,0,1,-1) ;
        ModelCard.set_bone("Ear_R","Right Ear",2,0,1,-1);

        ModelCard.set_bone("Eye_L","Left Eye",1,0,2,-1);
        ModelCard.set_bone("Eye_R","Right Eye",1,0,2,-1);

        ModelCard.set_bone("LowerEyelid_L","Left Lower Eyelid",2,1,0,-1);
        // The right eyelids use 0,1,2 where the left ones use 2,1,0, the reverse order.
        ModelCard.set_bone("LowerEyelid_R","Right Lower Eyelid",0,1,2,-1);
        ModelCard.set_bone("UpperEyelid_L","Left Upper Eyelid",2,1,0,-1);
        ModelCard.set_bone("UpperEyelid_R","Right Upper Eyelid",0,1,2,-1);

        ModelCard.set_bone("Clavicle_L","Left Clavicle",1,0,2,-1);
        ModelCard.set_bone("UpperArm_L","Left Shoulder",1,0,2,-1);
        ModelCard.set_bone("Forearm_L","Left Elbow",1,0,2,0);
        ModelCard.set_bone("Hand_L","Left Paw",1,0,2,-1);
        ModelCard.set_bone("Finger.00_L","Left Toe 1",1,0,2,0);
        ModelCard.set_bone("Finger.3_L","Left Toe 4",1,0,2,0);
        ModelCard.set_bone("Finger.4_L","Left Toe 5",1,0,2,0);
        ModelCard.set_bone("Finger.10_L","Left Toe 2",1,0,2,0);
        ModelCard.set_bone("Finger.20_L","Left Toe 3",1,0,2,0);

        ModelCard.set_bone("Clavicle_R","Right Clavicle",1,0,2,-1);
        ModelCard.set_bone("UpperArm_R","Right Shoulder",1,0,2,-1);
        ModelCard.set_bone("Forearm_R","Right Elbow",1,0,2,0);
        ModelCard.set_bone("Hand_R","Right Paw",1,0,2,-1);
        ModelCard.set_bone("Finger.00_R","Right Toe 1",1,0,2,0);
        ModelCard.set_bone("Finger.3_R","Right Toe 4",1,0,2,0);
        ModelCard.set_bone("Finger.4_R","Right Toe 5",1,0,2,0);
        ModelCard.set_bone("Finger.10_R","Right Toe 2",1,0,2,0);
        ModelCard.set_bone("Finger.20_R","Right Toe 3",1,0,2,0);

        ModelCard.set_bone("Thigh_L","Left Thigh",1,0,2,-1);
        ModelCard.set_bone("Calf_L","Left Knee",1,0,2,-1);
        ModelCard.set_bone("HorseLink_L","Left Ankle",1,0,2,-1);
        ModelCard.set_bone("Toe.0_L","Left Toe 1",1,0,2,-1);
        ModelCard.set_bone("Toe.1_L","Left Toe 2",1,0,2,-1);
        ModelCard.set_bone("Toe.2_L","Left Toe 3",1,0,2,-1);
        ModelCard.set_bone("Toe.3_L","Left Toe 4",1,0,2,-1);
        ModelCard.set_bone("Toe.4_L","Left Toe 5",1,0,2,-1);

        ModelCard.set_bone("Thigh_R","Right Thigh",1,0,2,-1);
        ModelCard.set_bone("Calf_R","Right Knee",1,0,2,-1);
        ModelCard.set_bone("HorseLink_R","Right Ankle",1,0,2,-1);
        ModelCard.set_bone("Toe.0_R","Right Toe 1",1,0,2,-1);
        ModelCard.set_bone("Toe.1_R","Right Toe 2",1,0,2,-1);
        ModelCard.set_bone("Toe.2_R","Right Toe 3",1,0,2,-1);
        ModelCard.set_bone("Toe.3_R","Right Toe 4",1,0,2,-1);
        ModelCard.set_bone("Toe.4_R","Right Toe 5",1,0,2,-1);

        ModelCard.set_bone("Tail","Tail Base",1,0,2,-1);
        ModelCard.set_bone("Tail.001","Tail Tip",1,0,2,-1);
    }
}
