/*
 * Runs one app from the command line. It checks that the first argument is "bear" or "cat" and
 * builds that app's scene: the card, the game loop and the named label buttons. It then starts the
 * scene so the card fills ModelCard's menu fields, and prints them. Each further argument is
 * parsed as a model index and passed to A_Game_Loop.persistant.choose_model, and the model fields,
 * the lists and which buttons are active are printed after each one. The button arrays are kept in
 * static fields so the printers and card_tests can read label text and active state after the card
 * has changed them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// does the engine's part for one app: builds the scene that it holds, starts it, then presses
// the model select button of each model id given, printing what the card wrote after each step
public static class mannequin_app
{
    /// <summary>
    /// Filled by build_scene. The card writes into these same Text objects, which it finds by name,
    /// and it may hide some of them.
    /// </summary>
    public static Text [] model_select_buttons;
    public static Text [] animation_buttons;
    public static Text [] skin_buttons;

    /// <summary>
    /// Returns 2 on a bad first argument and 0 otherwise. A model id that is not a number makes
    /// int.Parse throw, which ends the run before any later id is handled.
    /// </summary>
    public static int Main( string [] args ) {
        // An empty argument list, or any other app name such as "dog", gets the usage line and
        // exit code 2 before anything is built.
        if (args.Length == 0 || (args [ 0 ] != "bear" && args [ 0 ] != "cat")) {
            Console.Error.WriteLine("usage: dotnet run --project examples/app -- bear|cat [model id ...]");
            return 2;
        }
        // The scene must be built before StartScene. The game loop's Start fills the menu through
        // the card, and filling the model buttons finds "lbl_model_N" by name.
        build_scene( args [ 0 ] );
        Engine.StartScene();
        print_menu();
        foreach (string model_id in args.Skip(1)) {
            Console.WriteLine("\n== model select button " + model_id + " pressed");
            // choose_model rewrites ModelCard's model fields for this index. An id the card does
            // not know gets the plain values of load_default_values.
            A_Game_Loop.persistant.choose_model( int.Parse(model_id) );
            print_model();
        }
        return 0;
    }

    // the card of the app ("bear" or "cat"), the game loop and the buttons that the cards find by name
    public static void build_scene( string app ) {
        // The game loop's Start uses the bear card if zBearCard.persistant is set and the cat card
        // otherwise, so exactly one card is added.
        GameObject card = new GameObject("card");
        if (app == "bear") {
            card.AddComponent<zBearCard>();
        } else {
            card.AddComponent<zCatCard>();
        }
        new GameObject("game_loop").AddComponent<A_Game_Loop>();
        // The counts 4, 40 and 16 are the most models, clips and skin slots that can be shown.
        // ModelCard's hide loops stop at the first name that Find misses, so with 3 models only
        // lbl_model_3 is hidden.
        model_select_buttons = add_buttons( "lbl_model_" , 4 );
        animation_buttons = add_buttons( "lbl_anim_" , 40 );
        skin_buttons = add_buttons( "lbl_skin_" , 16 );
    }

    /// <summary>
    /// Names run from button_name plus 0 upward, e.g. "lbl_anim_0" to "lbl_anim_39", which are the
    /// names ModelCard builds when it looks buttons up.
    /// </summary>
    static Text [] add_buttons( string button_name , int count ) {
        return Enumerable.Range(0, count).Select(i => new GameObject(button_name + i).AddComponent<Text>()).ToArray();
    }

    /// <summary>
    /// Joins the names of the active buttons with commas. It gives an empty string when all of them
    /// are hidden.
    /// </summary>
    static string shown( Text [] buttons ) {
        return string.Join(", ", buttons.Where(button => button.gameObject.activeSelf).Select(button => button.gameObject.name));
    }

    static void print_menu() {
        Console.WriteLine("title: " + ModelCard.app_title + " | subject: " + ModelCard.app_subject + " | " + ModelCard.app_description);
        Console.WriteLine(ModelCard.choose_model_screen_title + " (" + ModelCard.number_of_models + " models)");
        // Reads model_select_buttons[i], so number_of_models must not exceed the 4 buttons made.
        for (int i = 0 ; i < ModelCard.number_of_models ; i ++) {
            Console.WriteLine("  model " + i + ": " + ModelCard.model_prefab_name [ i ] + " | select label: " + model_select_buttons [ i ].text);
        }
        Console.WriteLine("model select buttons shown: " + shown( model_select_buttons ));
        foreach (ModelCard.credit_line credit in ModelCard.credits) {
            Console.WriteLine("credit at y " + credit.y + ": " + credit.title + " by " + credit.author + ", " + credit.url + " (" + credit.width + "x" + credit.height + ", " + credit.icon_path + ")");
        }
        Console.WriteLine("credits height: " + ModelCard.credits_height);
        print_floors_and_backgrounds();
    }

    static void print_floors_and_backgrounds() {
        Console.WriteLine("floors: " + string.Join(", ", ModelCard.platform_name));
        Console.WriteLine("backgrounds: " + string.Join(", ", ModelCard.background_image_name));
        Console.WriteLine("skyboxes: " + string.Join(", ", ModelCard.background_skybox_name));
    }

    static void print_model() {
        Console.WriteLine("model: " + ModelCard.model_name + " at " + ModelCard.starting_position + " turned " + ModelCard.starting_rotation);
        Console.WriteLine("camera: " + ModelCard.default_camera_position + " turned " + ModelCard.default_camera_rotation + ", fov " + ModelCard.default_camera_fov);
        Console.WriteLine("skin 1: " + ModelCard.uses_skin_option_1 + " " + ModelCard.skin_option_1_label_name + ", default " + ModelCard.default_skin_option_1 + ", body parts: " + string.Join(", ", ModelCard.skin_option_1_bodypart_name) + " | skins 2 and 3: " + ModelCard.uses_skin_option_2 + ", " + ModelCard.uses_skin_option_3);
        // The skin rows are skipped when the card set no materials. GetLength(1) is the number of
        // material slots, and only row 0 is printed.
        if (ModelCard.skin_option_1_materials != null) {
            for (int i = 0 ; i < ModelCard.skin_option_1_materials.GetLength(1) ; i ++) {
                Console.WriteLine("  skin " + i + ": " + ModelCard.skin_option_1_materials [ 0 , i ] + " | thumb " + ModelCard.skin_option_1_thumbs [ i ]);
            }
        }
        Console.WriteLine("skin buttons shown: " + shown( skin_buttons ));
        Console.WriteLine("floors: " + ModelCard.uses_platform_options + ", default " + ModelCard.default_platform + " | default background " + ModelCard.default_background);
        print_floors_and_backgrounds();
        Console.WriteLine("lights: " + ModelCard.default_light_0_intensity + ", " + ModelCard.default_light_1_intensity + ", " + ModelCard.default_light_2_intensity + ", " + ModelCard.default_light_3_intensity);
        Console.WriteLine(ModelCard.number_of_clips + " clips, frame " + A_Game_Loop.persistant.animation_frame + ", starting on clip " + A_Game_Loop.persistant.animation_current_clip);
        // The null test inside the loop condition lets a card with no animation names print no
        // rows. Labels come from animation_buttons[i], so there can be at most 40 clips.
        for (int i = 0 ; ModelCard.animation_name != null && i < ModelCard.animation_name.Length ; i ++) {
            Console.WriteLine("  clip " + i + ": " + ModelCard.animation_name [ i ] + " | label: " + animation_buttons [ i ].text);
        }
        Console.WriteLine("animation buttons shown: " + shown( animation_buttons ));
        Console.WriteLine((ModelCard.bones == null ? 0 : ModelCard.bones.Length) + " bones, body origin " + ModelCard.body_origin_index);
        // The empty array stands in for missing bones, so a card without bones prints "0 bones"
        // and no rows.
        foreach (ModelCard.bone_row bone in ModelCard.bones ?? new ModelCard.bone_row [ 0 ]) {
            Console.WriteLine("  " + bone.bone_name + " = " + bone.clean_name + " | elbow mode " + bone.elbow_mode + ", pose " + bone.pose_axis + ", orient " + bone.orient_axis + ", origin " + bone.origin);
        }
    }
}
