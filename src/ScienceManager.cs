/*
 * Holds a fixed table of 23 science facts, each a title, a body text and a credit line, returned
 * by index through ReturnScienceData. The table is a static field initialized once when the class
 * is first used, so no instance or scene object is needed to read it.
 */
using UnityEngine;

public class ScienceManager : MonoBehaviour
{
    /// <summary>
    /// No bounds check: valid indexes are 0 to 22, and any other value throws
    /// IndexOutOfRangeException. The returned ScienceFact is the shared object in the table, so
    /// changing its fields changes what every later caller sees.
    /// </summary>
    public static ScienceFact ReturnScienceData(int index_)
    {
        return m_facts[index_];
    }

    /// <summary>
    /// Entries run by topic: 0 to 4 cover soot, albedo and melting in general, 5 to 9 shipping, 10
    /// to 13 forest fires, 14 to 18 gas flaring and 19 to 22 offshore drilling. Order matters
    /// because callers address facts by position, so inserting an entry shifts every later index.
    /// Body texts are plain strings and may hold line breaks, as in index 9. The array is public
    /// and not readonly, so its reference or its elements can be replaced at run time.
    /// </summary>
    public static ScienceFact[] m_facts = new ScienceFact[]
    {
        new ScienceFact("Problem", "When soot collects on snow and ice, it darkens the color. As a result, the snow absorbs more solar heat, and melts earlier in the year. One of the fastest solutions to accelerated melting, particularly in the Arctic, would be to decrease industrial sources of soot like gas flaring and diesel emissions.", "Doe, Jane Doe. “Dirty” Flickr. Web. (CC BY 2.0)"),
        new ScienceFact("Albedo", "Why does snow covered in soot melt faster? This question is best explained by scientific term for reflectivity—albedo. A material with a high albedo, such as snow or ice, will reflect more solar radiation. However a material with a low albedo, such as soot or the ocean, absorbs more solar radiation, and heats up quicker.", "Roe, Richard. “Sunset, Sunbeam, Sunlight, Afternoon, Sea, Horizon” Pixabay. Web. (CC0)"),
        new ScienceFact("Global Warming", "Earth is warming due to the burning of fossil fuels, and snow-covered regions like the Arctic are experiencing some of the most rapid changes. There is a “double whammy” of heating when soot from fossil fuel burning falls onto snow, since the carbon dioxide increases the greenhouse effect and the soot causes more sunlight to be absorbed.", "Sample Studio Images. “The black face of a glacier. _MG_7137.jpg” Flickr. Web (CC BY-NC 2.0)"),
        new ScienceFact("Sources", "The color of snow can be modified by a variety of sources, including dust from deserts, ash from volcanoes, and soot. Soot, or black carbon, is a byproduct of the combustion of fossil fuels and organic matter. Soot is particularly effective at darkening snow.", "Smith, Sam. “Ft. McMurray, Alberta, Canada - Canadian Tarsands” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("Soot and Albedo", "Dust or soot located on snow absorb more sunlight which causes snow to melt faster than if the impurities were not present. Soot is 100 to 1000 times more effective than dust, volcanic ash, or brown carbon at absorbing solar energy in snow.", "Brown, Casey. “Wolf Creek from the Iron Bridge” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("New Routes", "The current and future melt of Arctic sea ice is predicted to significantly shorten many shipping routes. Many shipping companies are preparing for this change, and boat traffic is poised to increase exponentially across the previously pristine Arctic.", "Green, Morgan. “Burners” Flickr. Web. (CC BY-NC 2.0)"),
        new ScienceFact("Pollution", "There is currently little regulation on pollution from boats in Arctic Ocean waters. Unless regulations pass soon, pollution will skyrocket as new shipping lanes open up. This will cause even more soot deposition on snow, as well as other pollution that harms human and animal life in this sensitive region.", "Smith, Sam. “Canadian Tarsands - Fort McMurray, Alberta” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("Bunker fuel", "Many freighter ships burn a particularly dirty type of fuel known as bunker fuel, which is literally the bottom of the barrel in the oil refining process. There are no pollution regulations in the open ocean which encourages the use of this thick, semi-solid gunk. Bunker fuel emits a tremendous amount of soot, in addition to other harmful pollutants.", "photo_user. “Bunker fuel removal” Flickr. Web. (CC BY-ND 2.0)"),
        new ScienceFact("Impact on Ice", "Soot from ships collects on nearby ice floes on the ocean, and on snow in coastal regions. This lowers the albedo of the ice. As a result, the ice and snow will melt faster.", "NASA Goddard Space Flight Center. “Sunset in the Arctic” Flickr. Web. (CC BY 2.0)"),
        new ScienceFact("Global Emissions", "Black carbon travels to the Arctic from shipping routes all over the world. Effective policies aimed at mitigating the impact of black carbon from shipping need to regulate international shipping emissions and Arctic shipping emissions.\n\nBrowse, J., Carslaw, K. S., Schmidt, A., & Corbett, J. J. (2013). Impact of future Arctic shipping on high‐latitude black carbon deposition. Geophysical Research Letters, 40(16), 4459-4463.", "Gray, Taylor. “Container ship” Flickr. Web. (CC BY-SA 2.0)"),
        new ScienceFact("Forest Fires", "During the next century, summer temperatures are expected to increase as a result of global warming. With this increase in summer temperatures comes an increase in the frequency of forest fires. Specifically, forest fires are expected to double in frequency with every 1°C rise in temperature.", "NASA Earth Observatory. “Landsat-derived forest disturbance in Canada from 1985-2010” landsat.gsfc.nasa.gov. Web. (Public Domain)"),
        new ScienceFact("Frequency", "The frequency of forest fires has already increased in some regions. For example, forest fires in Alaska are more frequent than during any other period of time during the last 10,000 years.", "Sample Photography. “Fire Season...” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("Melting Ice", "Black carbon, or soot, is a byproduct of forest fires. This soot collects on snow and ice, which causes the albedo of the snow and ice to decrease. This results in earlier melt and reduced extent of Arctic sea ice and many of Alaska’s glaciers.", "White, Jordan. “After the fire I” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("Air Pollution", "Unfortunately, soot particles absorb toxins and metals released during the combustion of fossil fuels and biomass. This is a significant human health issue because people breathe in the soot and other forms of air pollution present in the air.", "Reed, Riley. “'Snot Natural” Flickr. Web. (CC BY-NC-ND 2.0)"),
        new ScienceFact("Gas Flaring", "The burning of natural gas, also known as gas flaring, is a common practice at oil and gas fields. In 2012 about 143 billion cubic metres of natural gas, or 3.5% of the global supply, was burned at oil and gas fields. Managers of oil and gas fields believe that it is cheaper to burn the natural gas on site rather than collect and sell the fuel to consumers.", "Stone, Avery. “RD-7P Flowing to Flare Boom” Flickr. Web. (CC BY 2.0)"),
        new ScienceFact("Impact on Snow and Ice", "Gas flaring near the Arctic releases black carbon, or soot, that darkens snow. Gas flaring is one of the largest sources of black carbon in the Arctic.", "Field, Quinn. “DSC_9859 flare stack” Flickr. Web. (CC BY-NC 2.0)"),
        new ScienceFact("Source", "Models demonstrate that 42% of black carbon concentrations north of 66°N originate from flaring. Russian oil fields in western Siberia are currently the top source of black carbon in the Arctic.", "Hill, Drew. “Orvis State natural gas flare 02 - Evanson Place - Arnegard North Dakota - 2013-07-04” Flickr. Web. (CC BY-SA 2.0)"),
        new ScienceFact("Space", "Gas flaring occurs at such a massive scale that it can be seen from space. In this satellite image from NASA, flaring in the Bakken Shale in North Dakota and the Eagle Ford Shale in Texas appears as large as major metropolitan areas.", "NASA/Earth Games. “US Shale From Space” NASA. Web. (Public Domain)"),
        new ScienceFact("Solutions", "76 governments, oil companies, and development institutes have endorsed an initiative called Zero Routine Flaring by 2030, which would rapidly reduce flaring around the world.", "Lake, Jamie. “Flaring” Flickr. Web. (CC BY-SA 2.0)"),
        new ScienceFact("Offshore Drilling", "According to the United States Geological Survey (USGS) there are 90 billion barrels of oil, 1,669 trillion cubic feet of natural gas, and 44 billion barrels of natural gas liquids in Arctic Circle. About 84% of these resources are located offshore.", "Deepwater Horizon Response. “Gas Burning” Flickr. Web. (CC BY-ND 2.0)"),
        new ScienceFact("Infrastructure", "The Arctic lacks many of pipelines or facilities that are necessary to transport natural gas or convert natural gas to liquefied natural gas. As a result, many expect that most of the natural gas founding during during oil exploration will be burned rather than processed and sold to consumers. Black carbon is a byproduct of the burning, or flaring, of this natural gas.", "Bureau of Land Management Alaska. “Truck and pipe”. Flickr. Web. (BY 2.0)"),
        new ScienceFact("Arctic Communities", "Offshore drilling has the potential of causing negative human health impacts to indigenous populations located throughout the Arctic. The air in these communities already has high concentrations of nitrogen dioxide and particulate matter that are connected to elevated rates of cardiopulmonary health issues. Offshore drilling would likely worsen this air quality problem.", "BSEE. “Offshore oil and gas production contributes to America’s Energy Future” Flickr. Web. (Public Domain Mark 1.0)"),
        new ScienceFact("Environmental Impacts", "There are many other ways offshore drilling in the Arctic is problematic. For instance, offshore drilling will create noise that disturbs many marine mammals, such as whales, seals, and walrus. Additionally, the Arctic is remote and covered in sea ice for part of the year. It would be difficult to access many regions of the Arctic if there were a spill, which is further complicated by a lack of tested methods for cleaning up an oil spill when sea ice in present. Furthermore, the oil spill would linger longer in Arctic ecosystems than other ecosystems on Earth because the microbes capable of degrading the oil function much slower in colder ambient environments such as the Arctic.", "ARLIS Reference. “Exxon Valdez Oil Spill - 0062”. Flickr. Web.(CC BY-SA 2.0)")
    };
}

/// <summary>
/// A plain data holder with no Unity serialization attribute, unlike LevelInformation.
/// </summary>
public class ScienceFact
{
    /// <summary>
    /// Short heading. Titles are not unique keys, and some are close, such as "Sources" at 3 and
    /// "Source" at 16.
    /// </summary>
    public string m_title;
    public string m_text;
    /// <summary>
    /// Credit string from the third constructor argument; every entry in the table ends with a tag
    /// in parentheses.
    /// </summary>
    public string m_license;

    /// <summary>
    /// Stores the three strings as given, with no null or empty checks.
    /// </summary>
    public ScienceFact(string title_, string text_, string license_)
    {
        this.m_title = title_;
        this.m_text = text_;
        this.m_license = license_;
    }
}
