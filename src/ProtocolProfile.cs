/*
 * Collects timing statistics per name for two separate categories, protocol and storage, in static
 * dictionaries that every caller shares, and draws the top entries on screen. RecordProtocol and
 * RecordStorage each add one sample only while their flag is set. They update the running total,
 * count and maximum, recompute the average, then re-sort the count, max and average tables. OnGUI
 * runs on an instance attached to a scene object. It walks the sorted tables and prints the first
 * three entries of each as a single label.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ProtocolProfile : MonoBehaviour {

    /// <summary>
    /// These tables are keyed by protocol name. Total cost is kept only for averaging and is never
    /// reordered, while count, max and average are rebuilt in descending order after each sample.
    /// </summary>
    public static Dictionary<string, float> protocol_avg_cost = new Dictionary<string, float>();
    public static Dictionary<string, float> protocol_total_cost = new Dictionary<string, float>(); 
    public static Dictionary<string, int> protocol_total_count = new Dictionary<string, int>(); 
    public static Dictionary<string, float> protocol_cost_max = new Dictionary<string, float>();

    public static Dictionary<string, float> storage_avg_cost = new Dictionary<string, float>();
    public static Dictionary<string, float> storage_total_cost = new Dictionary<string, float>(); 
    public static Dictionary<string, int> storage_total_count = new Dictionary<string, int>(); 
    public static Dictionary<string, float> storage_cost_max = new Dictionary<string, float>();

    /// <summary>
    /// Recording is off by default. While a flag is false, the matching Record method returns at
    /// once and the sample is dropped, not buffered.
    /// </summary>
    public static bool record_protocol_profile = false;
    public static bool record_storage_profile = false;
    public static bool show_profile = false;

    /// <summary>
    /// Adds one timing sample for the given name. For "login" timed at 2.0 and then 4.0, total
    /// becomes 6.0, count 2, max 4.0 and average 3.0.
    /// </summary>
    public static void RecordProtocol(string protocol_name, float time){

        if(!record_protocol_profile){
            return;
        }

        /* for check total cost, key not exist, add to dict */
        if(!protocol_total_cost.ContainsKey(protocol_name)){
            protocol_total_cost.Add(protocol_name, time);
        }else{
            protocol_total_cost[protocol_name] = protocol_total_cost[protocol_name] + time;
        }

        /* for check total count, key not exist, add to dict */
        if(!protocol_total_count.ContainsKey(protocol_name)){
            protocol_total_count.Add(protocol_name, 1);
        }else{
            protocol_total_count[protocol_name] = protocol_total_count[protocol_name] + 1;
        }

        /* check max, key not exist, add to dict */
        if(!protocol_cost_max.ContainsKey(protocol_name)){
            protocol_cost_max.Add(protocol_name, time);
        }else{
            // A first sample always sets the max. Later samples replace it only when strictly
            // larger, so a tie keeps the existing value.
            if(time > protocol_cost_max[protocol_name]){
                protocol_cost_max[protocol_name] = time;
            }
        }

        /* cal average */
        protocol_avg_cost[protocol_name] = (protocol_total_cost[protocol_name] / protocol_total_count[protocol_name]);
        
        // Re-sorting on every sample costs n log n in the number of distinct names, paid on each
        // call.
        SortProtocolDict();
    }

    /// <summary>
    /// Does the same bookkeeping as RecordProtocol but on the storage tables, gated by
    /// record_storage_profile. The key is whatever name the caller passes.
    /// </summary>
    public static void RecordStorage(string protocol_name, float time){
        
        if(!record_storage_profile){
            return;
        }

        /* for check total cost, key not exist, add to dict */
        if(!storage_total_cost.ContainsKey(protocol_name)){
            storage_total_cost.Add(protocol_name, time);
        }else{
            storage_total_cost[protocol_name] = storage_total_cost[protocol_name] + time;
        }

        /* for check total count, key not exist, add to dict */
        if(!storage_total_count.ContainsKey(protocol_name)){
            storage_total_count.Add(protocol_name, 1);
        }else{
            storage_total_count[protocol_name] = storage_total_count[protocol_name] + 1;
        }

        /* check max, key not exist, add to dict */
        if(!storage_cost_max.ContainsKey(protocol_name)){
            storage_cost_max.Add(protocol_name, time);
        }else{
            if(time > storage_cost_max[protocol_name]){
                storage_cost_max[protocol_name] = time;
            }
        }

        /* cal average */
        storage_avg_cost[protocol_name] = (storage_total_cost[protocol_name] / storage_total_count[protocol_name]);
        
        SortStorageDict();
    }

    /// <summary>
    /// Replaces each table with a new dictionary filled in descending value order, so OnGUI takes
    /// its first three entries as the largest. Because the static field is reassigned, a reference
    /// to the old dictionary held elsewhere will not see later samples.
    /// </summary>
    public static void SortProtocolDict(){
        protocol_total_count = protocol_total_count.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        protocol_cost_max = protocol_cost_max.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        protocol_avg_cost = protocol_avg_cost.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    /// <summary>
    /// Mirrors SortProtocolDict for the storage tables, leaving storage_total_cost unsorted because
    /// it is only read by key.
    /// </summary>
    public static void SortStorageDict(){
        storage_total_count = storage_total_count.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        storage_cost_max = storage_cost_max.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        storage_avg_cost = storage_avg_cost.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    /// <summary>
    /// Builds the whole text afresh on every call from the current tables. A table with fewer than
    /// three entries prints only what it has, and an empty one prints just its heading.
    /// </summary>
    void OnGUI(){

        string msg = "=====PROTOCOL PROFILE=====\n";
    

        msg = msg + "====MOST USE====\n";

        int index = 0;
        // The index counter caps each section at three lines, and the same pattern repeats for all
        // six tables.
        foreach(KeyValuePair<string, int> entry in protocol_total_count)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }
        
        msg = msg + "====MOST COST====\n";

        index = 0;
        foreach(KeyValuePair<string, float> entry in protocol_cost_max)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }

        msg = msg + "====AVG TOP 3====\n";

        index = 0;
        foreach(KeyValuePair<string, float> entry in protocol_avg_cost)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }

        msg = msg + "=====PROTOCOL PROFILE END=====\n";


        
        msg = msg + "=====STORAGE PROFILE=====\n";
    

        msg = msg + "====MOST USE====\n";

        index = 0;
        foreach(KeyValuePair<string, int> entry in storage_total_count)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }
        
        msg = msg + "====MOST COST====\n";

        index = 0;
        foreach(KeyValuePair<string, float> entry in storage_cost_max)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }

        msg = msg + "====AVG TOP 3====\n";

        index = 0;
        foreach(KeyValuePair<string, float> entry in storage_avg_cost)
        {
            if(index >= 3){
                break;
            }

            msg = msg + "[" + entry.Key + "]:" +  entry.Value +"\n";
            index = index + 1;
        }

        msg = msg + "=====STORAGE PROFILE END=====\n";


        // Draws the text in a fixed 500 by 500 rectangle near the top left corner, in a teal
        // color.
        GUIStyle style = new GUIStyle();
        style.alignment = TextAnchor.UpperLeft;
        style.normal.textColor = new Color(0.0f, 0.5f, 0.5f, 1.0f);
        GUI.Label(new Rect(10, 10, 500, 500), msg, style); 
    }
}
