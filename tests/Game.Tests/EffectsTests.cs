/*
 * Checks the mesh and material effects on UI graphics. Each test builds a Text or Image, adds
 * Gradient, TextBigChar, TextWaveAnimation or GrayImage, and advances PlayerLoop so the graphic
 * rebuilds. It then reads back either the vertex stream or the assigned material. Stream flattens
 * the rebuilt mesh into six vertices per character quad, and RaisedGlyph scans that stream for the
 * one lifted quad. Expected positions rely on NewText's font size of 20, which gives glyphs 10
 * wide and 20 high with their tops at y 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class EffectsTests
{
    static readonly Color32 Red = new Color32(255, 0, 0, 255);
    static readonly Color32 Blue = new Color32(0, 0, 255, 255);
    /// <summary>
    /// Purple is the halfway color between Red and Blue as the assertions expect it: each channel's
    /// 255 times 0.5 is 127.5, stored as 127.
    /// </summary>
    static readonly Color32 Purple = new Color32(127, 0, 127, 255);
    static readonly Color32 White = new Color32(255, 255, 255, 255);

    readonly ITestOutputHelper output;

    public EffectsTests(ITestOutputHelper output)
    {
        this.output = output;
        // xUnit builds a new instance for every test, so each test starts on a freshly reset loop.
        PlayerLoop.Reset();
        // With this on, an exception raised during a frame fails the test that advanced the loop.
        PlayerLoop.ThrowExceptions = true;
    }

    static Text NewText(string s)
    {
        Text text = new GameObject("label").AddComponent<Text>();
        text.text = s;
        // Size 20 is what the coordinates in the assertions assume: each line is 20 high and, for
        // these letters, each glyph is 10 wide.
        text.fontSize = 20;
        return text;
    }

    static List<UIVertex> Stream(Graphic g)
    {
        List<UIVertex> stream = new List<UIVertex>();
        // Each character quad comes out as two triangles of six vertices, which is why a
        // two-letter text yields 12 vertices and glyph indices are i / 6.
        g.currentMesh.GetUIVertexStream(stream);
        return stream;
    }

    /// <summary>The README's example: a two-letter Text with a red-to-blue Gradient.</summary>
    [Fact]
    public void GradientColorsTheTextFromItsLeftEdgeToItsRightEdge()
    {
        Text text = new GameObject("label").AddComponent<Text>();
        text.text = "AB";
        text.fontSize = 20;
        Gradient gradient = text.gameObject.AddComponent<Gradient>();
        gradient.direction = Gradient.Direction.leftToRight;
        gradient.beginColor = new Color32(255, 0, 0, 255);
        gradient.endColor = new Color32(0, 0, 255, 255);
        // One frame lets the Text rebuild its mesh and the Gradient recolor it before it is read.
        PlayerLoop.Frame();
        List<UIVertex> stream = new List<UIVertex>();
        text.currentMesh.GetUIVertexStream(stream);
        foreach (UIVertex v in stream)
            output.WriteLine("x " + v.position.x + " y " + v.position.y + "  " + v.color);

        // Two glyphs of six vertices each.
        Assert.Equal(12, stream.Count);
        // The left edge at x 0 takes beginColor, the shared edge at x 10 (halfway along the
        // 20-unit width) takes Purple, and the right edge at x 20 takes endColor.
        foreach (UIVertex v in stream)
            Assert.Equal(v.position.x == 0 ? Red : v.position.x == 10 ? Purple : Blue, v.color);
    }

    [Fact]
    public void GradientRules()
    {
        // Top to bottom across two lines: one gradient over the whole box, the line break in the middle.
        Text text = NewText("A\nB");
        // No direction is set, so the default applies, which the y-based expectations show runs
        // top to bottom.
        Gradient gradient = text.gameObject.AddComponent<Gradient>();
        gradient.beginColor = Red;
        gradient.endColor = Blue;
        PlayerLoop.Frame();
        // The box spans y 0 to -40: the top takes Red, the line break at -20 takes Purple and the
        // bottom at -40 takes Blue.
        foreach (UIVertex v in Stream(text))
            Assert.Equal(v.position.y == 0 ? Red : v.position.y == -20 ? Purple : Blue, v.color);

        // A text change rebuilds and recolors over the new box.
        gradient.direction = Gradient.Direction.leftToRight;
        text.text = "ABCD";
        PlayerLoop.Frame();
        // ABCD is 40 wide, so x 20 is the midpoint; vertices at 10 and 30 would get quarter
        // colors, hence the filter on multiples of 20.
        foreach (UIVertex v in Stream(text))
            if (v.position.x % 20 == 0) Assert.Equal(v.position.x == 0 ? Red : v.position.x == 20 ? Purple : Blue, v.color);

        // Disabled, it leaves the mesh in the text's own color.
        gradient.enabled = false;
        PlayerLoop.Frame();
        // The earlier gradient colors do not survive a rebuild with the effect off.
        Assert.All(Stream(text), v => Assert.Equal(White, v.color));

        // An empty text has no vertices to color.
        gradient.enabled = true;
        text.text = "";
        PlayerLoop.Frame();
        // The frame must pass with ThrowExceptions on while the enabled Gradient meets a mesh of
        // zero vertices.
        Assert.Equal(0, text.currentMesh.currentVertCount);
    }

    [Fact]
    public void TextBigCharLeavesTheBigCharacterInPlaceAndLiftsTheOthers()
    {
        Text text = NewText("ABC");
        TextBigChar big = text.gameObject.AddComponent<TextBigChar>();
        big.beginColor = Red;
        big.endColor = Blue;
        PlayerLoop.Frame();

        // _bigCharCount 1 keeps quad 1; _Scale 2 times preferredHeight 20 lifts the others by 40.
        List<UIVertex> stream = Stream(text);
        // Three glyphs, six vertices each.
        Assert.Equal(18, stream.Count);
        for (int i = 0; i < stream.Count; i++)
        {
            // i / 6 is the glyph index; only glyph 1 keeps its original height.
            float lift = i / 6 == 1 ? 0 : 40;
            // Each vertex sits either at its glyph's top or 20 below it.
            Assert.Contains(stream[i].position.y, new[] { lift, lift - 20 });
            // The colors come from the positions before the lift: top red, bottom blue.
            Assert.Equal(stream[i].position.y == lift ? Red : Blue, stream[i].color);
        }
    }

    [Fact]
    public void TextBigCharSwitchesBetweenItsOpenAndClosedColors()
    {
        Text text = NewText("AB");
        TextBigChar big = text.gameObject.AddComponent<TextBigChar>();
        big.direction = TextBigChar.Direction.leftToRight;
        big.beginOpenColor = Red;
        big.endOpenColor = Blue;
        big.beginCloseColor = Blue;
        big.endCloseColor = Red;
        // This first frame builds the mesh before either color pair is chosen explicitly.
        PlayerLoop.Frame();

        big.SetToOpenColor(true);
        PlayerLoop.Frame();
        // Vertex 0 lies on the left edge and vertex 7, in the second glyph, on the right edge, so
        // they show the begin and end of the active pair.
        Assert.Equal(Red, Stream(text)[0].color);
        Assert.Equal(Blue, Stream(text)[7].color);

        big.SetToOpenColor(false);
        PlayerLoop.Frame();
        // The closed pair has its ends reversed, so the same two vertices swap colors.
        Assert.Equal(Blue, Stream(text)[0].color);
        Assert.Equal(Red, Stream(text)[7].color);
    }

    /// <summary>The index of the one quad raised above the baseline by a TextWaveAnimation (-1 for none).</summary>
    static int RaisedGlyph(Text text)
    {
        List<UIVertex> stream = Stream(text);
        int raised = -1;
        for (int i = 0; i < stream.Count; i++)
        {
            // Unlifted glyph tops sit at y 0, so any positive y marks a lifted vertex.
            if (stream[i].position.y > 0)
            {
                // All positive vertices must belong to one quad; a second raised glyph fails here.
                Assert.True(raised == -1 || raised == i / 6);
                raised = i / 6;
            }
        }
        return raised;
    }

    [Fact]
    public void TextWaveAnimationRaisesOneCharacterAfterAnotherOverTime()
    {
        Text text = NewText("ABC");
        TextWaveAnimation wave = text.gameObject.AddComponent<TextWaveAnimation>();
        wave.interval = 0.25f;
        PlayerLoop.Frame();

        // Glyph 0 is raised by _textPopHeight 1 times preferredHeight 20.
        Assert.Equal(0, RaisedGlyph(text));
        // Stream indices 0 and 1 are the quad's top vertices and 2 and 4 its bottom ones, so the
        // 20-unit lift moves them from 0 and -20 to 20 and 0.
        Assert.Equal(new[] { 20f, 20f, 0f, 0f }, new[] { Stream(text)[0].position.y, Stream(text)[1].position.y, Stream(text)[2].position.y, Stream(text)[4].position.y });

        // The timer gains a 1/30 s frame per FixedUpdate; at 8/30 s >= 0.25 the next frame moves on.
        PlayerLoop.Run(7);
        Assert.Equal(0, RaisedGlyph(text));
        // After the first frame plus seven more, the timer holds 8/30 s, so this ninth frame
        // advances to glyph 1.
        PlayerLoop.Frame();
        Assert.Equal(1, RaisedGlyph(text));
        // The next step again takes nine frames to reach glyph 2.
        PlayerLoop.Run(9);
        Assert.Equal(2, RaisedGlyph(text));
    }

    [Fact]
    public void TextWaveAnimationStartsOverAfterTheLastCharacter()
    {
        Text text = NewText("AB");
        TextWaveAnimation wave = text.gameObject.AddComponent<TextWaveAnimation>();
        wave.interval = 0.25f;
        // One frame raises glyph 0 and nine more move to glyph 1, matching the previous test's
        // timing.
        PlayerLoop.Run(1 + 9);
        Assert.Equal(1, RaisedGlyph(text));
        PlayerLoop.Run(9);
        // Nine more frames pass the last glyph and wrap back to glyph 0.
        Assert.Equal(0, RaisedGlyph(text));

        // Disabled, it leaves every character on the baseline.
        wave.enabled = false;
        PlayerLoop.Frame();
        // -1 from RaisedGlyph means no vertex lies above y 0.
        Assert.Equal(-1, RaisedGlyph(text));
    }

    [Fact]
    public void GrayImageSwitchesTheImageToGrayAndBack()
    {
        Image image = new GameObject("icon").AddComponent<Image>();
        GrayImage gray = image.gameObject.AddComponent<GrayImage>();
        PlayerLoop.Frame();
        // The first gray material is kept so the test can check that switching back reuses this
        // same instance.
        Material grayMaterial = image.material;
        Assert.Equal("UI/Grayscale", grayMaterial.shader.name);

        gray.graySwitch = false;
        PlayerLoop.Frame();
        // Switching off restores the shared default UI material.
        Assert.Same(Graphic.defaultGraphicMaterial, image.material);

        gray.graySwitch = true;
        PlayerLoop.Frame();
        // Switching on again reuses the earlier gray instance instead of a new one.
        Assert.Same(grayMaterial, image.material);
    }

    [Fact]
    public void GrayImagesShareOneMaterialAndOneSwitchedOffFromTheStartShowsTheDefault()
    {
        GrayImage first = new GameObject("a").AddComponent<GrayImage>();
        GrayImage second = new GameObject("b").AddComponent<GrayImage>();
        // The switch is off before the first frame, so the second image never shows gray before
        // this check.
        second.graySwitch = false;
        PlayerLoop.Frame();
        Assert.Same(Graphic.defaultGraphicMaterial, second.GetComponent<Image>().material);

        second.graySwitch = true;
        PlayerLoop.Frame();
        // The same instance on both images shows that the gray material is shared, not created per
        // image.
        Assert.Same(first.GetComponent<Image>().material, second.GetComponent<Image>().material);
        Assert.Equal("UI/Grayscale", second.GetComponent<Image>().material.shader.name);
    }
}
