/*
 * Holds player health settings and copies the starting value into current health in Awake. No
 * other logic runs here, so the slider, damage image and flash values are only stored for other
 * code to read.
 */
using UnityEngine.UI;
using UnityEngine;


    public class PlayerHealth : MonoBehaviour
    {
        public int startingHealth = 100;                            
        public float flashSpeed = 5f;                               
		public int currentHealth;                                   
		public Slider healthSlider;                                
      
        public Image DamageImage;                                   
        public Color flashColor = new Color(1f, 0f, 0f, 0.1f);      
        public bool damage;
        public int amount = 5;
    
    void Awake ()
        {
         
            currentHealth = startingHealth;
        }

        void Start()
        {
           
        }

        void Update()
        {
        
          

        }
}
