/*
 * Tracks the player's hit points; once health drops to zero or below, death is latched.
 */
using UnityEngine;

public class PlayerHealth
{
    private int currentHealth;
    private int totalhealth;
    private bool isDead;

    public PlayerHealth(int totalhealth)
    {
        this.totalhealth = totalhealth;
        currentHealth = totalhealth;
        isDead = false;
    }

    public int getTotalHealth()
    {
        return totalhealth;
    }

    public int getCurrentHealth()
    { 
        return currentHealth;
    }

    public void setCurrentHealth( int health)
    {
        currentHealth = health;
    }

    public void reduceHealth(int healthDecrement)
    {
        // From 0 or below, further damage is ignored. Starting at 20, hits of 7 give 13, 6, then
        // -1, and isDead becomes true.
        if (currentHealth > 0)
        {
            currentHealth -= healthDecrement;
            isDead = checkDeathStatus();
        }
    }
    public void regenerateHealth()
    {
        // Health is capped at a fixed 20, not at totalhealth, and isDead is not cleared.
        if (currentHealth < 20)
        {
            currentHealth += 1;
        }
    }

    public bool getDeathStatus()
    {
        return isDead;
    }

    private bool checkDeathStatus()
    {
        if (currentHealth <= 0)
            return true;
        else
            return false;
    }

	

}
