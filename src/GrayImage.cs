/*
 * Shows an Image in grayscale through a material built from the UI/Grayscale shader and shared by
 * all instances, and lets graySwitch swap between it and the default UI material at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class GrayImage : MonoBehaviour
{
    public Shader grayscaleShader;
    /// <summary>
    /// Static, so the first Awake creates it and later instances reuse it.
    /// </summary>
    private static Material grayscaleMaterial = null;
    private Image image;
    public bool graySwitch = true;
    private bool curGraySwitch;


    void Awake()
    {
        // 只实例化一次
        if (grayscaleMaterial == null)
        {
            grayscaleShader = Shader.Find ("UI/Grayscale");
            grayscaleMaterial = new Material(grayscaleShader);
        }
    }
    // Use this for initialization
    void Start ()
    {
        image = GetComponent<Image>();
        image.material = grayscaleMaterial;
        // Start always applies gray, so a graySwitch that is already false is reconciled on the
        // first Update.
        curGraySwitch = true;
    }
	
    // Update is called once per frame
    void Update ()
    {
        if(graySwitch != curGraySwitch)
        {
            if(graySwitch == false)
            {
                image.material = Graphic.defaultGraphicMaterial;
            }
            else
            {
                image.material = grayscaleMaterial;
            }
            curGraySwitch = graySwitch;
        }
    }
}
