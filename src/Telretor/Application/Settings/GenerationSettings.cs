/*
 * Stores scene-generation data as a Unity asset: a road-test flag plus one list of
 * GenerationManager.GenerationType entries per scene theme, each grouped in the Inspector under
 * its Header label.
 */
using System.Collections.Generic;
using Telretor.Application.Managers;
using UnityEngine;

namespace Telretor.Application.Settings
{
    [CreateAssetMenu(menuName = "Telretor/Application/GenerationSettings")]
    public class GenerationSettings : ScriptableObject
    {
        /// <summary>
        /// The Inspector header reads "test all roads"; this class only stores the flag.
        /// </summary>
        [Header("是否测试全部道路")]
        public bool isTestRoad;
        
        /// <summary>
        /// The header marks this as the city list, though the field is just named data.
        /// </summary>
        [Header("城市")]
        public List<GenerationManager.GenerationType> data;
        
        [Header("沙滩")]
        public List<GenerationManager.GenerationType> beachData;
        
        [Header("森林")]
        public List<GenerationManager.GenerationType> forestData;
        
        [Header("洞穴")]
        public List<GenerationManager.GenerationType> caveData;
        
        [Header("大桥")]
        public List<GenerationManager.GenerationType> bridgeData;
        
        [Header("月球")]
        public List<GenerationManager.GenerationType> moonData;
        
        [Header("埃及")]
        public List<GenerationManager.GenerationType> egyptData;
        
        [Header("西部")]
        public List<GenerationManager.GenerationType> westData;
    }
}
