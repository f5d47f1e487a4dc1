/*
 * Supplies the cat edition's settings through the shared ModelCard static fields: menu title,
 * three selectable cat models with icons and credits, and, once a cat is picked, its camera, skin,
 * platform, background, lighting, animation and bone setup. One instance is kept across scene
 * loads through persistant. get_main_menu_info serves the menu, then load_model_default_info and
 * load_animations_skins_backgrounds_and_labels take the chosen index 0 to 2. The three cats share
 * the animation list, skin materials, bone table, pose and camera, and differ only in name,
 * default fur and default platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class zCatCard : MonoBehaviour
{
    //	this is the pointer to self. lets scripts see into this script
    public static zCatCard persistant;
    public const string iap_full_version = "com.mivomex.catmannequin.fullversion";

    /// <summary>
    /// The first instance to wake claims persistant, and later copies destroy their own GameObject,
    /// which Unity defers to the end of the frame.
    /// </summary>
    void Awake() {
        if (!persistant) {
            persistant = this;
        } else {
            Destroy(gameObject);
        }
        // Survives scene loads so the static reference stays valid after a new scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// Menu setup for three models. model_prefab_name is sized from number_of_models, so slots 0 to
    /// 2 exist, and the select entries below use the same indices 0 to 2.
    /// </summary>
    public void get_main_menu_info() {
        ModelCard.platform_type = 0;
        // Unlike the bear edition, in-app purchases are off here; the split test stays on and
        // there is no trial.
        ModelCard.contains_in_app_purchases = false;
        ModelCard.activate_split_test = true;
        ModelCard.contains_trial = false;

        ModelCard.app_title = "Cat Mannequin";
        ModelCard.app_description = "Poseable 3D Cats for Drawing.";
        ModelCard.number_of_models = 3; // Now let's set how many models we are giving the user to choose from.
        ModelCard.choose_model_screen_title = "Choose a Cat!"; // this is the big title at the top of the menu screen after selecting your model.
        ModelCard.model_prefab_name = new string [ ModelCard.number_of_models ]; // make space for the model prefab names

        ModelCard.model_prefab_name [ 0 ] = "Models/000000000000000";
        ModelCard.model_prefab_name [ 1 ] = "Models/000000000000000";
        ModelCard.model_prefab_name [ 2 ] = "Models/000000000000000";

        // All three select entries share an icon size of 250 and a crop centre of (200, 120); only
        // the index and the label differ.
        ModelCard.model_select_add(0,"Thin Cat","Model_Resources/00000000000",250,new Vector2(200.0f,120.0f)); // int index_of_model_image, string label_name, string image_path, int icon_image_size_in_pixels, Vector2 icon center crop coordinates
        ModelCard.model_select_add(1,"Normal Cat","Model_Resources/00000000000",250,new Vector2(200.0f,120.0f)); // int index_of_model_image, string label_name, string image_path
        ModelCard.model_select_add(2,"Puffy Cat","Model_Resources/00000000000",250,new Vector2(200.0f,120.0f)); // int index_of_model_image, string label_name, string image_path

        // Called once, after the last select entry has been added.
        ModelCard.disable_the_rest_of_model_select_buttons();

        // Credits bracket: credit_start, one credit_add and credit_end, with the pets platform and
        // background setup run inside it.
        ModelCard.credit_start(15); // start displaying credits starting at 15 pixels.
        ModelCard.credit_add("Cu Cats", "Sample Studio", "https://www.assetstore.unity3d.com/#!/content/26662?aid=AFFILIATE_ID", 90, 90, "Model_Resources/icon_512_trex");
        load_background_and_platform_options_of_pets();
        ModelCard.credit_end();
    }

    /// <summary>
    /// The switch sets name, pose, camera, fur and platform for each cat, while the lighting and
    /// bone table after it apply to every id.
    /// </summary>
    public void load_model_default_info(int model_id) {
        // is not required
        // model_id = is the index of the model that was pressed on the Model Selection Screen . also, the current_model value.
        switch (model_id) {
        case 0:
            // Same label as select entry 0 in the menu.
            ModelCard.model_name = "Thin Cat";

            // stand up transforms
            ModelCard.starting_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
            // A half turn about the vertical Y axis, so the cat starts turned 180 degrees from its
            // prefab facing.
            ModelCard.starting_rotation = Quaternion.Euler( new Vector3 ( 0.0f , -180.0f , 0.0f ) );

            // camera transforms
            ModelCard.default_camera_position = new Vector3 ( -1.96f , 1.02f , -3.65f );
            // Yaw 27.17 turns the camera from its spot at x -1.96, z -3.65 back toward the centre,
            // since atan(1.96 / 3.65) is about 28 degrees; pitch 3.08 tilts it slightly down.
            ModelCard.default_camera_rotation = Quaternion.Euler( new Vector3 ( 3.08f , 27.17f , 0.0f ) );
            // The camera is closer than the bear's, about 4.1 units from the origin across the
            // ground against about 6.9, and has a wider 24.8 degree field of view.
            ModelCard.default_camera_fov = 24.80f;

            // skins
            ModelCard.uses_skin_option_1 = true;
            ModelCard.skin_option_1_label_name = "Fur";
            // Default fur is 8 here, 4 for the normal cat and 10 for the puffy cat. The material
            // table built later by load_skin_options_of_cats spans indices 0 to 15, and all three
            // values fall inside that range.
            ModelCard.default_skin_option_1 = 8;
            ModelCard.skin_option_1_bodypart_name = new string [ 1 ]; // there are 1 bodyparts
            ModelCard.skin_option_1_bodypart_name [ 0 ] = "000000000000000" ;
            ModelCard.uses_skin_option_2 = false;
            ModelCard.uses_skin_option_3 = false;

            // platforms
            ModelCard.uses_platform_options = true;
            // Default platform 2 here and for the puffy cat, 4 for the normal cat.
            ModelCard.default_platform = 2;

            // backgrounds
            ModelCard.default_background = 0;
            break;
        // Pose, camera and skin setup are identical to case 0; only the name, default fur 4 and
        // default platform 4 differ.
        case 1:
            ModelCard.model_name = "Normal Cat";

            // stand up transforms
            ModelCard.starting_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
            ModelCard.starting_rotation = Quaternion.Euler( new Vector3 ( 0.0f , -180.0f , 0.0f ) );

            // camera transforms
            ModelCard.default_camera_position = new Vector3 ( -1.96f , 1.02f , -3.65f );
            ModelCard.default_camera_rotation = Quaternion.Euler( new Vector3 ( 3.08f , 27.17f , 0.0f ) );
            ModelCard.default_camera_fov = 24.80f;

            // skins
            ModelCard.uses_skin_option_1 = true;
            ModelCard.skin_option_1_label_name = "Fur";
            ModelCard.default_skin_option_1 = 4;
            ModelCard.skin_option_1_bodypart_name = new string [ 1 ]; // there are 1 bodyparts
            ModelCard.skin_option_1_bodypart_name [ 0 ] = "000000000000000" ;
            ModelCard.uses_skin_option_2 = false;
            ModelCard.uses_skin_option_3 = false;

            // platforms
            ModelCard.uses_platform_options = true;
            ModelCard.default_platform = 4;

            // backgrounds
            ModelCard.default_background = 0;
            break;
        // Same as case 0 apart from the name and default fur 10.
        case 2:
            ModelCard.model_name = "Puffy Cat";

            // stand up transforms
            ModelCard.starting_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
            ModelCard.starting_rotation = Quaternion.Euler( new Vector3 ( 0.0f , -180.0f , 0.0f ) );

            // camera transforms
            ModelCard.default_camera_position = new Vector3 ( -1.96f , 1.02f , -3.65f );
            ModelCard.default_camera_rotation = Quaternion.Euler( new Vector3 ( 3.08f , 27.17f , 0.0f ) );
            ModelCard.default_camera_fov = 24.80f;

            // skins
            ModelCard.uses_skin_option_1 = true;
            ModelCard.skin_option_1_label_name = "Fur";
            ModelCard.default_skin_option_1 = 10;
            ModelCard.skin_option_1_bodypart_name = new string [ 1 ]; // there are 1 bodyparts
            ModelCard.skin_option_1_bodypart_name [ 0 ] = "000000000000000" ;
            ModelCard.uses_skin_option_2 = false;
            ModelCard.uses_skin_option_3 = false;

            // platforms
            ModelCard.uses_platform_options = true;
            ModelCard.default_platform = 2;

            // backgrounds
            ModelCard.default_background = 0;
            break;
        default:
            // Any other id takes ModelCard's general defaults, yet still falls through to the
            // lighting and the cat bone table below.
            ModelCard.load_default_values();
            break;
        }
        // lighting
        ModelCard.default_light_0_intensity = 1.00f;
        // Assigned after the switch, so every id, the default branch included, ends with these
        // four intensities and replaces any values load_default_values gave them.
        ModelCard.default_light_1_intensity = 0.87f;
        ModelCard.default_light_2_intensity = 0.00f;
        ModelCard.default_light_3_intensity = 0.00f;

        // Runs for every id, so even an id outside 0 to 2 gets the 39-bone cat table.
        set_body_part_names_and_order_of_cats();
    }

    /// <summary>
    /// Ids 0 to 2 load the same animation list and skins, and any other id skips both. Platforms
    /// and backgrounds load after the switch for every id.
    /// </summary>
    public void load_animations_skins_backgrounds_and_labels( int model_id ) {
        // is not required
        // model_id is the index of the current loaded model

        switch (model_id) {
        case 0:
            load_button_names_and_animations_of_cats();
            load_skin_options_of_cats();
            break;
        case 1:
            load_button_names_and_animations_of_cats();
            load_skin_options_of_cats();
            break;
        case 2:
            load_button_names_and_animations_of_cats();
            load_skin_options_of_cats();
            break;
        }

        load_background_and_platform_options_of_pets();
    }

    // ===========================================
    //
    //      Set Skins
    //
    // ===========================================
    public static void load_skin_options_of_cats() {

        // Static and built only from ModelCard state, so no instance is needed. One row is shared
        // by all three cats, with 16 columns indexed 0 to 15.
        ModelCard.skin_option_1_materials = new string [ 1 , 16 ]; // internal_model_id , number_of_materials
        ModelCard.skin_option_1_materials [ 0 , 0 ] = "Materials_Models/mat_default";
        ModelCard.skin_option_1_materials [ 0 , 1 ] = "Materials_Models/mat_cat_a";
        ModelCard.skin_option_1_materials [ 0 , 2 ] = "Materials_Models/mat_cat_b";
        ModelCard.skin_option_1_materials [ 0 , 3 ] = "Materials_Models/mat_cat_c";
        ModelCard.skin_option_1_materials [ 0 , 4 ] = "Materials_Models/mat_cat_d";
        ModelCard.skin_option_1_materials [ 0 , 5 ] = "Materials_Models/mat_cat_e";
        ModelCard.skin_option_1_materials [ 0 , 6 ] = "Materials_Models/mat_cat_f";
        ModelCard.skin_option_1_materials [ 0 , 7 ] = "Materials_Models/mat_cat_g";
        ModelCard.skin_option_1_materials [ 0 , 8 ] = "Materials_Models/mat_cat_h";
        ModelCard.skin_option_1_materials [ 0 , 9 ] = "Materials_Models/mat_cat_i";
        ModelCard.skin_option_1_materials [ 0 , 10 ] = "Materials_Models/mat_cat_j";
        ModelCard.skin_option_1_materials [ 0 , 11 ] = "Materials_Models/mat_cat_k";
        ModelCard.skin_option_1_materials [ 0 , 12 ] = "Materials_Models/mat_cat_l";
        ModelCard.skin_option_1_materials [ 0 , 13 ] = "Materials_Models/mat_cat_m";
        ModelCard.skin_option_1_materials [ 0 , 14 ] = "Materials_Models/mat_cat_n";
        ModelCard.skin_option_1_materials [ 0 , 15 ] = "Materials_Models/mat_cat_o";

        ModelCard.load_skin_1_thumbs("000000000000000");

        // Comes last, after both the material table and the thumbnails are set.
        ModelCard.disable_all_skin_buttons_we_dont_need();
    }
    // ===========================================================
    //
    //      Set Platforms and Backgrounds
    //
    // ===========================================================
    public static void load_background_and_platform_options_of_pets() {
        // =====================================
        //      Set Platforms
        // =====================================
        ModelCard.set_platform_begin( 5 );
        // The 5 given to set_platform_begin matches the five platforms listed, carpet included;
        // keep the count and the list in step.
        ModelCard.set_platform("grass");
        ModelCard.set_platform("dirt");
        ModelCard.set_platform("hardwood");
        ModelCard.set_platform("tile");
        ModelCard.set_platform("carpet");
        ModelCard.set_platform_end();

        // =====================================
        //      Set Backgrounds
        // =====================================

        ModelCard.set_background_sprite_begin( 4 );
        // Four sprite images for a count of 4.
        ModelCard.set_background_image("cloudysky");
        ModelCard.set_background_image("space");
        ModelCard.set_background_image("spotlight");
        ModelCard.set_background_image("grassandsky");
        ModelCard.set_background_sprite_end();

        // Three skyboxes for a count of 3, so this list is one shorter than the bear's forest
        // list.
        ModelCard.set_background_skybox_begin( 3 );
        ModelCard.set_background_skybox("basic_blue");
        ModelCard.set_background_skybox("basic_grass");
        ModelCard.set_background_skybox("basic_sand");
        ModelCard.set_background_skybox_end();
    }

    // ===========================================
    //
    //      Load Buttons, Animations, and Text on Buttons
    //
    // ===========================================
    void load_button_names_and_animations_of_cats() {
        // number_of_clips is set first because the array is sized from it; 39 matches the 39
        // set_ani_name_label calls below.
        ModelCard.number_of_clips = 39;
        ModelCard.animation_name = new string [ModelCard.number_of_clips]; // [ index_of_animation ]

        A_Game_Loop.persistant.animation_frame = 0.031f;
        // Counting from idleBreathe as 0 in the order below, clip 26 is B_cry, labelled Sitting
        // Meow.
        A_Game_Loop.persistant.animation_current_clip = 26;

        // Restarting the cursor matters: on a second load c would still be 39, one past the last
        // slot of the 39-entry array, and the first write would throw.
        c = 0;
        // [ an_code_name ] , [ label_name_on_button ]
        set_ani_name_label("idleBreathe",   "Idle"); // default
        set_ani_name_label("A_idle",      "Standing");
        set_ani_name_label("A_walk",      "Walking");
        set_ani_name_label("A_run",       "Running");
        set_ani_name_label("A_jump_start",      "Jump Start");
        set_ani_name_label("A_jump_loop",        "In Air");
        set_ani_name_label("A_jump_end",     "Landing");

        set_ani_name_label("A_swim_walk",    "Swimming");

        set_ani_name_label("AtoC",     "Crouch Down");
        set_ani_name_label("C_idle",      "Crouching");


        set_ani_name_label("AtoB",    "Stand to Sit");
        set_ani_name_label("B_idle",   "Sitting");
        set_ani_name_label("AtoF",    "Stand to Laying");
        set_ani_name_label("F_idle",   "Laying Down");

        set_ani_name_label("E_play",    "Playing on Back");
        set_ani_name_label("B_play",    "Playing Catch");
        set_ani_name_label("C_play_b",  "String Toy Trap");
        set_ani_name_label("C_play",    "Roll and Swipe");
        set_ani_name_label("C_wiggle",  "Ready to Pounce");
        set_ani_name_label("A_punch_R", "Pat Swipe");

        set_ani_name_label("A_pole_start","Start Scratch");
        set_ani_name_label("A_pole_loop", "Scratching");


        set_ani_name_label("A_smell",   "Sniff");
        set_ani_name_label("A_eat",     "Eat");

        set_ani_name_label("A_dig",     "Dig");
        set_ani_name_label("A_cry",     "Meow");
        set_ani_name_label("B_cry",     "Sitting Meow");
        set_ani_name_label("B_picks",   "Scratch Ear");
        set_ani_name_label("B_wash",    "Lick Front Paw");
        set_ani_name_label("B_wash_b",  "Lick Back Paw");
        set_ani_name_label("BtoD",      "Stand Up");
        set_ani_name_label("D_idle",    "Standing Up");

        set_ani_name_label("CtoE",      "Roll Over");
        set_ani_name_label("E_idle",    "Laying on Back");
        set_ani_name_label("D_chodai",  "Plead");
        set_ani_name_label("CtoF",      "Lay on Side");
        set_ani_name_label("F_sleep",   "Sleep 1");
        set_ani_name_label("E_sleep",   "Sleep 2");
        set_ani_name_label("C_sleep",   "Sleep 3");

        // c is 39 after the last call, so buttons from index 39 on are the ones handed over for
        // disabling.
        ModelCard.disable_the_rest_of_buttons_starting_with( c );
    }

    /// <summary>
    /// Starts at 0 by C# default and holds the next free slot in animation_name and the next
    /// lbl_anim_ label.
    /// </summary>
    int c;
    /// <summary>
    /// Writes code_name into animation_name at index c, sets the text of the scene object lbl_anim_
    /// plus c, and advances c. GameObject.Find finds only active objects and returns null
    /// otherwise, so lbl_anim_0 to lbl_anim_38 must exist, be active and carry a Text component.
    /// </summary>
    void set_ani_name_label( string code_name , string label_name ) {
        ModelCard.animation_name [ c ] = code_name;
        GameObject.Find("lbl_anim_" + c).GetComponent<Text>().text = label_name;
        c ++;
    }

    // is needed for body part select buttons.
    void set_body_part_names_and_order_of_cats() {

        // 39 matches the 39 set_bone calls below; change both together.
        ModelCard.number_of_bones( 39  );
        ModelCard.body_origin_index = 2;

        //                     skeleton bone name                     clean name                   elbowmode pose orient origin
        ModelCard.set_bone("cu_cat_spine_joint","Pelvis",1,0,2,-1);
        ModelCard.set_bone("cu_cat_spine1_joint","Lower Back",1,0,2,-1);
        ModelCard.set_bone("cu_cat_spine2_joint","Mid Back",1,0,2,-1);
        ModelCard.set_bone("cu_cat_spine3_joint","Shoulder Girdle",1,0,2,-1);
        ModelCard.set_bone("cu_cat_neck_joint","Neck 1",1,0,2,-1);
        ModelCard.set_bone("cu_cat_neck2_joint","Neck 2",1,0,2,-1);
        ModelCard.set_bone("cu_cat_head_joint","Head",1,0,2,-1);
        ModelCard.set_bone("cu_cat_jaw_joint","Jaw",2,0,1,0);
        ModelCard.set_bone("cu_cat_tongue_joint","Tongue Back",2,0,1,-1);
        ModelCard.set_bone("cu_cat_tongue2_joint","Tongue Mid",2,0,1,-1);
        ModelCard.set_bone("cu_cat_tongue3_joint","Tongue Tip",2,0,1,-1);

        // The ears use the common 1,0,2 order here, where the bear's ears use 2,0,1.
        ModelCard.set_bone("cu_cat_L_ear_joint","Left Ear",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_ear_joint","Right Ear",1,0,2,-1);

        ModelCard.set_bone("cu_cat_L_shoulder_joint","Left Clavicle",1,0,2,-1);
        ModelCard.set_bone("cu_cat_L_arm_joint","Left Shoulder",1,0,2,-1);
        ModelCard.set_bone("cu_cat_L_forearm_joint","Left Elbow",1,0,2,0);
        ModelCard.set_bone("cu_cat_L_hand_joint","Left Wrist",1,0,2,-1);
        ModelCard.set_bone("cu_cat_L_finger_joint","Left Toes",2,0,1,-1);
        ModelCard.set_bone("cu_cat_R_shoulder_joint","Right Clavicle",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_arm_joint","Right Shoulder",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_forearm_joint","Right Elbow",1,0,2,0);
        ModelCard.set_bone("cu_cat_R_hand_joint","Right Wrist",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_finger_joint","Right Toes",2,0,1,-1);

        ModelCard.set_bone("cu_cat_L_upleg_joint","Left Thigh",1,0,2,-1);
        ModelCard.set_bone("cu_cat_L_leg_joint","Left Knee",1,0,2,0);
        ModelCard.set_bone("cu_cat_L_foot_joint","Left Ankle",1,0,2,-1);
        ModelCard.set_bone("cu_cat_L_toe_joint","Left Foot",2,0,1,-1);
        ModelCard.set_bone("cu_cat_R_upleg_joint","Right Thigh",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_leg_joint","Right Knee",1,0,2,0);
        ModelCard.set_bone("cu_cat_R_foot_joint","Right Ankle",1,0,2,-1);
        ModelCard.set_bone("cu_cat_R_toe_joint","Right Foot",2,0,1,-1);

        ModelCard.set_bone("cu_cat_tail_joint","Tail 1",2,0,1,-1);
        ModelCard.set_bone("cu_cat_tail2_joint","Tail 2",2,0,1,-1);
        ModelCard.set_bone("cu_cat_tail3_joint","Tail 3",2,0,1,-1);
        ModelCard.set_bone("cu_cat_tail4_joint","Tail 4",2,0,1,-1);
        // The eyelids come after the tail, at the end of the table.
        ModelCard.set_bone("cu_cat_L_eye_down_joint","Left Lower Eyelid",2,0,1,-1);
        ModelCard.set_bone("cu_cat_L_eye_up_joint","Left Upper Eyelid",2,0,1,-1);
        ModelCard.set_bone("cu_cat_R_eye_down_joint","Right Lower Eyelid",2,0,1,-1);
        ModelCard.set_bone("cu_cat_R_eye_up_joint","Right Upper Eyelid",2,0,1,-1);
    }
}
