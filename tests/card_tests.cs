/*
 * Checks what each card writes into ModelCard and which buttons it hides, using the same build and
 * start steps as the example. It also tests ModelCard's credit, name list and skin button helpers
 * on their own. Each test starts from a scene emptied by the constructor. ModelCard's static
 * fields are not reset, so each test reads only values that it, or the card it starts, has just
 * written.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// each test builds an app's scene as the example does and starts it through A_Game_Loop
public class card_tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this clears the scene list before every test.
    /// A_Game_Loop.persistant left from the last test reads false once destroyed, so the new game
    /// loop's Awake takes its place.
    /// </summary>
    public card_tests() {
        Engine.NewScene();
    }

    /// <summary>
    /// Builds before starting, as Main does, so the card fills the menu fields during StartScene.
    /// </summary>
    static void start( string app ) {
        mannequin_app.build_scene( app );
        Engine.StartScene();
    }

    /// <summary>
    /// Returns active flags in button order rather than names, so they can be compared with a bool
    /// array or sequence.
    /// </summary>
    static bool[] shown( Text [] buttons ) {
        return buttons.Select(button => button.gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void bear_menu() {
        start( "bear" );
        Assert.Equal("Bear Mannequin", ModelCard.app_title);
        Assert.Equal("Bear", ModelCard.app_subject);
        Assert.True(ModelCard.contains_in_app_purchases);
        Assert.Equal(new[] { "Models/3dx_triceratops" }, ModelCard.model_prefab_name);
        Assert.Equal("Brown Bear", Assert.Single(ModelCard.credits).title);
        Assert.Equal(7, ModelCard.platform_name.Length);
        Assert.Equal("wolfsklamm_forest", ModelCard.background_image_name [ 4 ]);
        Assert.Equal(4, ModelCard.background_skybox_name.Length);
    }

    [Fact]
    public void bear_model_0() {
        start( "bear" );
        // Does what a press of model button 0 does: first the model defaults, then the animations,
        // skins, backgrounds and labels.
        A_Game_Loop.persistant.choose_model( 0 );
        Assert.Equal("Bear", ModelCard.model_name);
        // A y of -1, checked to 5 decimal places, is a half turn about the vertical axis in the
        // Euler formula.
        Assert.Equal(-1.0f, ModelCard.starting_rotation.y, 5);
        Assert.Equal(21.06f, ModelCard.default_camera_fov);
        Assert.Equal(23, ModelCard.default_background);
        Assert.Equal(0.87f, ModelCard.default_light_1_intensity);

        Assert.Equal(59, ModelCard.bones.Length);
        Assert.Equal(new[] { "Pelvis", "Spine.1", "Spine.2" }, ModelCard.bones.Take(3).Select(bone => bone.bone_name));
        Assert.Equal("Tail Tip", ModelCard.bones [ 58 ].clean_name);
        ModelCard.bone_row jaw = ModelCard.bones [ 7 ];
        // Compares all six fields of bone row 7 in one tuple.
        Assert.Equal(("Joe", "Jaw", 2, 0, 1, 0), (jaw.bone_name, jaw.clean_name, jaw.elbow_mode, jaw.pose_axis, jaw.orient_axis, jaw.origin));

        Assert.Equal(18, ModelCard.number_of_clips);
        Assert.Equal("Death", ModelCard.animation_name [ 17 ]);
        Assert.Equal("Laying Get Up", mannequin_app.animation_buttons [ 16 ].text);
        // Expects the first 18 of the 40 animation buttons active, one per clip, and the rest
        // hidden.
        Assert.Equal(Enumerable.Range(0, 40).Select(i => i < 18), shown( mannequin_app.animation_buttons ));
        Assert.Equal(0, A_Game_Loop.persistant.animation_current_clip);

        Assert.Equal("Materials_Models/mat_bear_silhouette", ModelCard.skin_option_1_materials [ 0 , 7 ]);
        Assert.Equal("icon_mountain_dragon_7", ModelCard.skin_option_1_thumbs.Last());
        // Eight of the 16 skin buttons are active, matching the material slots 0 to 7 that the
        // asserts above use.
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i < 8), shown( mannequin_app.skin_buttons ));
    }

    [Fact]
    public void bear_id_the_card_does_not_know() {
        start( "bear" );
        A_Game_Loop.persistant.choose_model( 0 );
        // An id the card does not know, after model 0. The model fields return to
        // load_default_values, while bones and clips keep model 0's counts, since that reset
        // leaves them alone.
        A_Game_Loop.persistant.choose_model( 1 );
        Assert.Equal("", ModelCard.model_name);
        // The identity rotation from Euler of zeros.
        Assert.Equal(1.0f, ModelCard.starting_rotation.w);
        Assert.False(ModelCard.uses_skin_option_1);
        Assert.Equal(0.0f, ModelCard.default_light_1_intensity);
        Assert.Equal(59, ModelCard.bones.Length);
        Assert.Equal(18, ModelCard.number_of_clips);
    }

    [Fact]
    public void cat_menu() {
        start( "cat" );
        Assert.Equal("Cat Mannequin", ModelCard.app_title);
        Assert.False(ModelCard.contains_in_app_purchases);
        // The ?? "" turns the fourth label, which is left unset and so null, into "" for the
        // comparison.
        Assert.Equal(new[] { "Thin Cat", "Normal Cat", "Puffy Cat", "" }, mannequin_app.model_select_buttons.Select(button => button.text ?? ""));
        // With three models, hiding starts at lbl_model_3, the fourth button.
        Assert.Equal(new[] { true, true, true, false }, shown( mannequin_app.model_select_buttons ));
        Assert.Equal(250, ModelCard.model_select_icon_size [ 2 ]);
        Assert.Equal(120.0f, ModelCard.model_select_crop_center [ 2 ].y);
        Assert.Equal(new[] { "basic_blue", "basic_grass", "basic_sand" }, ModelCard.background_skybox_name);
        Assert.Equal(5, ModelCard.platform_name.Length);
    }

    [Fact]
    public void cat_model_2() {
        start( "cat" );
        A_Game_Loop.persistant.choose_model( 2 );
        Assert.Equal("Puffy Cat", ModelCard.model_name);
        Assert.Equal(10, ModelCard.default_skin_option_1);
        Assert.Equal(24.80f, ModelCard.default_camera_fov);
        Assert.Equal(39, ModelCard.bones.Length);
        Assert.Equal("cu_cat_R_eye_up_joint", ModelCard.bones [ 38 ].bone_name);

        Assert.Equal(39, ModelCard.number_of_clips);
        Assert.Equal(39, ModelCard.animation_name.Length);
        Assert.Equal("B_cry", ModelCard.animation_name [ 26 ]);
        Assert.Equal(26, A_Game_Loop.persistant.animation_current_clip);
        Assert.Equal("Sleep 3", mannequin_app.animation_buttons [ 38 ].text);
        // All but the last of the 40 animation buttons are active, one per each of the 39 clips.
        Assert.Equal(Enumerable.Range(0, 40).Select(i => i < 39), shown( mannequin_app.animation_buttons ));
        Assert.Equal(16, ModelCard.skin_option_1_thumbs.Length);
        // Every skin button stays active, so none of the 16 slots in row 0 is null.
        Assert.All(shown( mannequin_app.skin_buttons ), Assert.True);

        // each cat's default floor is one of the five registered
        A_Game_Loop.persistant.choose_model( 1 );
        // The default floor is used as an index into the trimmed platform list.
        Assert.Equal("carpet", ModelCard.platform_name [ ModelCard.default_platform ]);
    }

    [Fact]
    public void cat_id_the_card_does_not_know() {
        start( "cat" );
        A_Game_Loop.persistant.choose_model( 7 );
        Assert.Equal("", ModelCard.model_name);
        Assert.Equal(60.0f, ModelCard.default_camera_fov);
        // Expects the field of view from load_default_values (60) but light 1 at 0.87, where the
        // bear test for an unknown id reads 0.
        Assert.Equal(0.87f, ModelCard.default_light_1_intensity);
        Assert.Equal(39, ModelCard.bones.Length);
        Assert.Equal("carpet", ModelCard.platform_name [ 4 ]);
    }

    [Fact]
    public void a_second_card_removes_itself() {
        start( "cat" );
        zCatCard first = zCatCard.persistant;
        GameObject second = new GameObject("second card");
        second.AddComponent<zCatCard>();
        Assert.Same(first, zCatCard.persistant);
        // Assert.False uses the implicit bool conversion, which is false once the object is
        // destroyed.
        Assert.False(second);
        // Find returns null because Destroy removed the second card's object from the scene list.
        Assert.Null(GameObject.Find("second card"));
        Assert.True(GameObject.Find("card"));
    }

    // ===========================================
    //
    //      ModelCard
    //
    // ===========================================
    [Fact]
    public void credits_stack_down_from_the_start() {
        ModelCard.credit_start( 15 );
        ModelCard.credit_add("a", "b", "c", 90, 90, "d");
        ModelCard.credit_add("e", "f", "g", 60, 40, "h");
        ModelCard.credit_end();
        // The first credit sits at the start y of 15. The second sits at 15 + 90 = 105.
        Assert.Equal(new[] { 15, 105 }, ModelCard.credits.Select(credit => credit.y));
        Assert.Equal(("e", "f", "g", 60, 40, "h"), (ModelCard.credits [ 1 ].title, ModelCard.credits [ 1 ].author, ModelCard.credits [ 1 ].url, ModelCard.credits [ 1 ].width, ModelCard.credits [ 1 ].height, ModelCard.credits [ 1 ].icon_path));
        // The height is the last y plus the last height: 105 + 40 = 145.
        Assert.Equal(145, ModelCard.credits_height);
    }

    [Fact]
    public void each_list_fills_from_its_first_slot() {
        // begin(2) with one add trims to one name, and begin(3) with two adds trims to two. Each
        // list is finished before the next begins, because they share names_added.
        ModelCard.set_platform_begin( 2 );
        ModelCard.set_platform("grass");
        ModelCard.set_platform_end();
        ModelCard.set_background_sprite_begin( 3 );
        ModelCard.set_background_image("space");
        ModelCard.set_background_image("spotlight");
        ModelCard.set_background_sprite_end();
        Assert.Equal(new[] { "grass" }, ModelCard.platform_name);
        Assert.Equal(new[] { "space", "spotlight" }, ModelCard.background_image_name);
    }

    [Fact]
    public void skin_buttons_without_a_material_hide() {
        start( "bear" );
        // Three slots in row 0, with slot 1 left null.
        ModelCard.skin_option_1_materials = new string [ 1 , 3 ];
        ModelCard.skin_option_1_materials [ 0 , 0 ] = "a";
        ModelCard.skin_option_1_materials [ 0 , 2 ] = "c";
        ModelCard.disable_all_skin_buttons_we_dont_need();
        // Button 0 and 2 have materials. Button 1's slot is null and button 3 is past the three
        // slots, so both are hidden.
        Assert.Equal(new[] { true, false, true, false }, shown( mannequin_app.skin_buttons ).Take(4));
    }
}
