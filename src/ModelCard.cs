/*
 * Holds one app's model data in static fields that a card writes and that the example program and
 * the tests read. Menu data is written once when the scene starts, and the model fields are
 * rewritten on each model choice. The platform, background and skybox lists are filled by begin,
 * then adds, then end. All three share one counter, names_added, so one list must be finished
 * before the next begins. Credits keep a running y the same way, and bones keep a row counter. The
 * button helpers reach scene objects with GameObject.Find, which sees only live, active objects.
 * load_default_values resets the model fields but leaves the name lists, materials, thumbs, clips
 * and bones as they were.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// the app's shared model card: an app card writes it, the menu and the game loop read it
public static class ModelCard
{
    // ===========================================
    //
    //      Main Menu
    //
    // ===========================================
    public static int platform_type;
    public static bool contains_in_app_purchases;
    public static bool activate_split_test;
    public static bool contains_trial;

    public static string app_title;
    public static string app_subject;
    public static string app_description;

    /// <summary>
    /// Must be set before model_select_add, which sizes its arrays from it. It is also where hiding
    /// of the model buttons starts.
    /// </summary>
    public static int number_of_models;
    public static string choose_model_screen_title;
    public static string [] model_prefab_name;

    // what each model select button shows, by the index of its model
    public static string [] model_select_image_path;
    public static int [] model_select_icon_size;
    public static Vector2 [] model_select_crop_center;

    /// <summary>
    /// One credit entry. Its y is set by credit_add from the running position, not by the caller.
    /// </summary>
    public class credit_line
    {
        public string title, author, url, icon_path;
        public int width, height, y;
    }
    public static List<credit_line> credits;
    /// <summary>
    /// The running y between credit_start and credit_end.
    /// </summary>
    static int credit_y;
    public static int credits_height;

    public static string [] platform_name;
    public static string [] background_image_name;
    public static string [] background_skybox_name;
    /// <summary>
    /// Shared by all three name lists. Each begin resets it, so adds mixed between two lists would
    /// fill the wrong slots or run past the end.
    /// </summary>
    static int names_added;

    // ===========================================
    //
    //      Model Defaults
    //
    // ===========================================
    public static string model_name;
    public static Vector3 starting_position;
    public static Quaternion starting_rotation;
    public static Vector3 default_camera_position;
    public static Quaternion default_camera_rotation;
    public static float default_camera_fov;

    public static bool uses_skin_option_1;
    public static bool uses_skin_option_2;
    public static bool uses_skin_option_3;
    public static string skin_option_1_label_name;
    public static int default_skin_option_1;
    public static string [] skin_option_1_bodypart_name;
    public static string [,] skin_option_1_materials; // internal_model_id , number_of_materials
    /// <summary>
    /// One thumb name per material slot, built by load_skin_1_thumbs.
    /// </summary>
    public static string [] skin_option_1_thumbs;

    public static bool uses_platform_options;
    public static int default_platform;
    public static int default_background;

    public static float default_light_0_intensity;
    public static float default_light_1_intensity;
    public static float default_light_2_intensity;
    public static float default_light_3_intensity;

    public static string [] animation_name;
    public static int number_of_clips;

    /// <summary>
    /// Fields are stored exactly as passed. The ints are not checked here.
    /// </summary>
    public class bone_row
    {
        public string bone_name, clean_name;
        public int elbow_mode, pose_axis, orient_axis, origin;
    }
    public static bone_row [] bones;
    /// <summary>
    /// The next free row in bones. It is reset by number_of_bones.
    /// </summary>
    static int bones_set;
    public static int body_origin_index;

    // ===========================================
    //
    //      Credits
    //
    // ===========================================
    public static void credit_start( int y ) {
        // Makes a new list, so credits from before are dropped. credit_add needs this call first,
        // because credits starts out null.
        credits = new List<credit_line>();
        credit_y = y;
    }

    // each credit is placed at the running y, which then moves down by its height
    public static void credit_add( string title , string author , string url , int width , int height , string icon_path ) {
        // The entry takes the y from before the add. Starting at 15 with heights 90 and 40, the
        // entries get y 15 and 105.
        credits.Add(new credit_line { title = title, author = author, url = url, width = width, height = height, icon_path = icon_path, y = credit_y });
        credit_y += height;
    }

    // the credits reach down to the end of the last one
    public static void credit_end() {
        // The final running y, so it includes the starting offset: 15 + 90 + 40 = 145.
        credits_height = credit_y;
    }

    // ===========================================
    //
    //      Platforms and Backgrounds
    //
    // ===========================================
    // begin makes room for n names, each add fills the next slot, end keeps the slots filled
    public static void set_platform_begin( int n ) {
        // Adding more names than n makes set_platform throw IndexOutOfRangeException. Slots left
        // unused stay null until end trims them away.
        platform_name = new string [ n ];
        names_added = 0;
    }
    public static void set_platform( string name ) {
        // Writes the slot, then advances the shared counter.
        platform_name [ names_added ++ ] = name;
    }
    public static void set_platform_end() {
        // Trims the array to the names added, e.g. begin(2) with one add leaves one name. This
        // must run before another begin resets names_added.
        System.Array.Resize( ref platform_name , names_added );
    }

    /// <summary>
    /// Follows the same begin, add, end pattern as the platforms and shares names_added with them.
    /// </summary>
    public static void set_background_sprite_begin( int n ) {
        background_image_name = new string [ n ];
        names_added = 0;
    }
    public static void set_background_image( string name ) {
        background_image_name [ names_added ++ ] = name;
    }
    public static void set_background_sprite_end() {
        System.Array.Resize( ref background_image_name , names_added );
    }

    public static void set_background_skybox_begin( int n ) {
        background_skybox_name = new string [ n ];
        names_added = 0;
    }
    public static void set_background_skybox( string name ) {
        background_skybox_name [ names_added ++ ] = name;
    }
    public static void set_background_skybox_end() {
        System.Array.Resize( ref background_skybox_name , names_added );
    }

    // ===========================================
    //
    //      Buttons
    //
    // ===========================================
    // the model select buttons are the scene objects "lbl_model_N"
    public static void model_select_add( int index , string label_name , string image_path , int icon_size , Vector2 crop_center ) {
        // The arrays are rebuilt, which clears earlier entries, whenever their length differs from
        // number_of_models. So number_of_models must be set before the first add and kept the same
        // between adds, and index must be below it.
        if (model_select_image_path == null || model_select_image_path.Length != number_of_models) {
            model_select_image_path = new string [ number_of_models ];
            model_select_icon_size = new int [ number_of_models ];
            model_select_crop_center = new Vector2 [ number_of_models ];
        }
        // Find returns null for a missing or hidden button, and GetComponent on null then throws.
        // So "lbl_model_" plus index must exist and be active.
        GameObject.Find("lbl_model_" + index).GetComponent<Text>().text = label_name;
        model_select_image_path [ index ] = image_path;
        model_select_icon_size [ index ] = icon_size;
        model_select_crop_center [ index ] = crop_center;
    }

    public static void disable_the_rest_of_model_select_buttons() {
        // With 3 models this hides lbl_model_3 and every later button in the unbroken run.
        hide_buttons_starting_with( "lbl_model_" , number_of_models );
    }

    // the animation buttons are the scene objects "lbl_anim_N"
    public static void disable_the_rest_of_buttons_starting_with( int first ) {
        // first is the number of clips to keep. With 18, lbl_anim_18 up to the last found name are
        // hidden.
        hide_buttons_starting_with( "lbl_anim_" , first );
    }

    static void hide_buttons_starting_with( string button_name , int first ) {
        GameObject button;
        // Walks up from first until Find returns null. A missing or already hidden name ends the
        // walk, and any buttons past that gap stay as they are.
        for (int i = first ; (button = GameObject.Find(button_name + i)) != null ; i ++) {
            button.SetActive(false);
        }
    }

    // ===========================================
    //
    //      Skins
    //
    // ===========================================
    public static void load_skin_1_thumbs( string prefix ) {
        // The thumb count is the second dimension of skin_option_1_materials, so the materials
        // must be set first. Names are prefix plus slot index, e.g. prefix "p" gives "p0", "p1"
        // and so on.
        skin_option_1_thumbs = new string [ skin_option_1_materials.GetLength(1) ];
        for (int i = 0 ; i < skin_option_1_thumbs.Length ; i ++) {
            skin_option_1_thumbs [ i ] = prefix + i;
        }
    }

    // the skin buttons are the scene objects "lbl_skin_N", one for each material slot
    public static void disable_all_skin_buttons_we_dont_need() {
        GameObject button;
        // Stops at the first lbl_skin_N that Find misses. A button is hidden when its index is
        // past the slot count or its slot in row 0 is null. With slots "a", null and "c", buttons
        // 1 and 3 onward are hidden.
        for (int i = 0 ; (button = GameObject.Find("lbl_skin_" + i)) != null ; i ++) {
            if (i >= skin_option_1_materials.GetLength(1) || skin_option_1_materials [ 0 , i ] == null) {
                button.SetActive(false);
            }
        }
    }

    // ===========================================
    //
    //      Bones
    //
    // ===========================================
    public static void number_of_bones( int n ) {
        // Drops any earlier rows. Calling set_bone more than n times then throws
        // IndexOutOfRangeException.
        bones = new bone_row [ n ];
        bones_set = 0;
    }

    // rows are filled in call order, the order of the body part buttons
    public static void set_bone( string bone_name , string clean_name , int elbow_mode , int pose_axis , int orient_axis , int origin ) {
        // Fills the row at bones_set, then advances it.
        bones [ bones_set ++ ] = new bone_row { bone_name = bone_name, clean_name = clean_name, elbow_mode = elbow_mode, pose_axis = pose_axis, orient_axis = orient_axis, origin = origin };
    }

    // ===========================================
    //
    //      Defaults
    //
    // ===========================================
    // puts back a plain model, for a model id that the card does not know
    public static void load_default_values() {
        // An empty model_name is what the tests read as a model the card does not know.
        model_name = "";

        // stand up transforms
        starting_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
        // Euler of all zeros is the identity rotation (0, 0, 0, 1), so w is 1.
        starting_rotation = Quaternion.Euler( new Vector3 ( 0.0f , 0.0f , 0.0f ) );

        // camera transforms, with the engine's own field of view
        default_camera_position = new Vector3 ( 0.0f , 0.0f , 0.0f );
        default_camera_rotation = Quaternion.Euler( new Vector3 ( 0.0f , 0.0f , 0.0f ) );
        default_camera_fov = 60.0f;

        // skins
        uses_skin_option_1 = false;
        skin_option_1_label_name = "";
        default_skin_option_1 = 0;
        // An empty array rather than null, so joining the body part names prints nothing instead
        // of failing.
        skin_option_1_bodypart_name = new string [ 0 ];
        uses_skin_option_2 = false;
        uses_skin_option_3 = false;

        // platforms
        uses_platform_options = false;
        default_platform = 0;

        // backgrounds
        default_background = 0;

        // lighting
        default_light_0_intensity = 1.00f;
        // Only light 0 is left on, at full intensity.
        default_light_1_intensity = 0.00f;
        default_light_2_intensity = 0.00f;
        default_light_3_intensity = 0.00f;
    }
}
