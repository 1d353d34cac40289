using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;

namespace CMSApp
{
    /// <summary>
    /// Personal-info screen that keeps the base activity's behaviour and only replaces the header
    /// and footer HTML, so the visit count is drawn as an animated gauge on a canvas.
    /// </summary>
    [Activity(Label = "GymLannoRioPersonalInfoActivity")]
    public class GymLannoRioPersonalInfoActivity : GymPersonalInfoActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);            
        }

        /// <summary>
        /// Gives the page a fixed 300 x 360 px box for the footer script to draw in.
        /// </summary>
        protected override string GetHeaderHTML(GymPersonalInfoObject PersonalInfo)
        {
            // The footer script reads the size of Container and draws on MainCanvas, so these ids
            // must stay in step with it. The 20 px spacer pushes the canvas down inside the 95%
            // box.
            return @""
            +"<div id=\"Container\" style=\"height: 360px; width: 300px; align=\"center\" align=\"center\" >"
            +"<div style=\"width: 95%; height: 95%;\">"
		    +"<div style=\"height: 20px\"></div>"
		    +"<canvas id=\"MainCanvas\" style=\"width: 100%; height: 100%\"></canvas>"
            +"</div>"
            +"</div>";
        }

        /// <summary>
        /// The script ends by calling OnLoaded() as soon as it is parsed, so Container and
        /// MainCanvas must already be in the page when this markup runs.
        /// </summary>
        protected override string GetFooterHTML(GymPersonalInfoObject PersonalInfo)
        {        	         	
        	return 	"<script type=\"text/javascript\">"
			+"var TargetNumber=" + PersonalInfo.NumVisits + ";"
			+"var Amount=" + PersonalInfo.NumVisits + ";"			// Real amount of visits
			+"var Text1a=\"TOTAAL AANTAL\";"		    // Amount title first row
			+"var Text1b=\"KEER GESPORT\";"		// Amount title second row
			+"var Text2=\"\";"      // Target number
			+"var Text3=\"VOLGENDE KWARTAAL:\";"		// GreenText
			+"var Text4=\"GEEN KORTING\";"			// GreenText
			+"var Text5=\"€ 4,95 P/W\";"			// RedText
			+"var Text6=\"€ 1,95 P/W\";"			// YellowText

			+"var RedCount=25;"

			+"var YellowCount=13;"

			+"var GreenCount=13;"

			+"var RedMult=0.7;"		// Mulitipler for red area, used to calculate relative size of sections

			+"var YellowMult=1.3;"	// Mulitipler for yelllow area, used to calculate relative size of sections

			+"var GreenMult=1.0;"	// Mulitipler for green area, used to calculate relative size of sections

			+"var NumberFontSizePerc=0.085;"	// Font size of text next to circle in percentage relative to left box dimensions (width and height)

			+"var CounterFontSizePerc=0.085;"	// Font size of number text below red/yellow/green text

			+"var TextFontSizePerc=0.044;"	// Font size left side texts

			+"var TextVSpacing=0.05;"		// Vertical spacing left text rows

			+"var NumbersRadiusPerc=0.32;"	// Radius of red/yellow/green circle text compared to left box width

			+"var CircleRadiusPerc=0.40;"	// Radius of red/yellow/green circle compared to left box width

			+"var CenterXPerc=0.5;"			// Horizontal center of red/yellow/green circle compared to left box width

			+"var CenterYPerc=0.44;"		// Vertical center of red/yellow/green circle compared to left box width

			+"var LineWidthPerc=0.035;"		// Width of red/yellow/green circle compared to left box width

			+"var ArrowLengthPerc=CircleRadiusPerc;"	// Arrow length compared to left box width

			+"var ArrowStartWidth=0.025;" // Arrow width at rotation center

			+"var ArrowEndWidth=0.014;"	// Arrow width at outer end

			+"var WidthPx;"					// Width of canvas in pixels
			+"var HeightPx;"				// Height of canvas in pixels

			+"var ctx;"				

			+"var IncrPerc=0;"

			+"function OnLoaded()"
			+"{"
				+"var c=document.getElementById(\"MainCanvas\");"
				+"var container=document.getElementById(\"Container\");"
				+"WidthPx=container.clientWidth;"
				+"HeightPx=container.clientHeight;"
				+"c.setAttribute('width', WidthPx + \"px\");"
				+"c.setAttribute('height', HeightPx + \"px\");"
				+"ctx=c.getContext(\"2d\");"

				+"Draw();"

				+"var timer=setInterval(function()"
				+"{"
					+"IncrPerc+=0.025;"
					+"if (IncrPerc>=1.0)"
					+"{"
						+"IncrPerc=1.0;"
						+"Draw();"

						+"clearInterval(timer);"
					+"}"
					+"else "
						+"Draw();"
					+"}, 50);"
			+"}"

			+"function Draw()"
			+"{"
				+"var txtVSpacing=WidthPx*TextVSpacing;"

				+"var YCursor=0.0;"	// Ycursor used for positioning all the text on left side

				+"var Radius=WidthPx*CircleRadiusPerc;"
				+"var CenterX=WidthPx*CenterXPerc;"
				+"var CenterY=WidthPx*CenterYPerc;"
				+"var LineWidth=WidthPx*LineWidthPerc;"

				+"var RedLength=RedCount*RedMult;"
				+"var YellowLength=YellowCount*YellowMult;"
				+"var GreenLength=GreenCount*GreenMult;"
				+"var TotalCount=RedCount+YellowCount+GreenCount;"
				+"var TotalLength=(RedCount*RedMult)+(YellowCount*YellowMult)+(GreenCount*GreenMult);"

				// Clear entire thing
				+"ctx.clearRect(0, 0, WidthPx, HeightPx);"

				+"var LegendYOffset=0.95;" // Special top position for legend

				+"var Alpha=Math.min(IncrPerc*5.0, 1);"

				+"var YOffset=0.63;" // Register first line of text on left side

				// Texts
				+"ctx.textAlign=\"left\";"
				+"ctx.textBaseline=\"middle\";"
				+"ctx.font=\"\"+(TextFontSizePerc*WidthPx)+\"px sans-serif\";"
				+"ctx.fillStyle=\"rgba(0,0,0,\"+Alpha+\")\";"
				+"YCursor=WidthPx*YOffset;"
				+"ctx.fillText(Text1a, WidthPx*0.09, YCursor);"
				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillText(Text1b, WidthPx*0.09, YCursor);"

				+"ctx.fillText(Text2, WidthPx*0.09, HeightPx*0.65);"
				+"YCursor=WidthPx*LegendYOffset;"
				+"ctx.fillText(Text3, WidthPx*0.09, YCursor);"

				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillText(Text4, WidthPx*0.175, YCursor);"
				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillText(Text5, WidthPx*0.175, YCursor);"
				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillText(Text6, WidthPx*0.175, YCursor);" 

				// Color rectangles under text
				+"YCursor=WidthPx*LegendYOffset;" // Rectangles are not ontop row, so required extra offset
				+"YCursor=YCursor+(txtVSpacing*0.95);"
				+"ctx.fillStyle=\"rgba(255,0,0,\" + Alpha + \")\";"
				+"ctx.fillRect(WidthPx*0.093, YCursor , WidthPx*0.062, HeightPx*0.01);"
				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillStyle=\"rgba(255,255,0,\" + Alpha + \")\";"
				+"ctx.fillRect(WidthPx*0.093, YCursor , WidthPx*0.062, HeightPx*0.01);"
				+"YCursor=YCursor+txtVSpacing;"
				+"ctx.fillStyle=\"rgba(0,180,0,\" + Alpha + \")\";"
				+"ctx.fillRect(WidthPx*0.093, YCursor , WidthPx*0.062, HeightPx*0.01);"
				
					

				// Draw counter blocks
				+"var NumberWidth=WidthPx*0.063;"
				+"var NumX=WidthPx*0.08;"
				+"var BlockHeight=HeightPx*0.13;"
				+"var BlockY=WidthPx*(YOffset+0.08);"
				+"ctx.textAlign=\"center\";"
				+"ctx.textBaseline=\"middle\";"	
				+"ctx.font=\"\"+(CounterFontSizePerc*WidthPx)+\"px Lucida Console\";"			
				+"var AmountInc=IncrPerc*5.0;"
				+"for(i=0;i<6;i++)"
				+"{"
					+"ctx.fillStyle=\"rgba(200,200,200,\" + Math.min(Math.max(AmountInc-(i*0.05), 0), 1) + \")\";"
					+"ctx.fillRect(NumX, BlockY, NumberWidth, BlockHeight);"
					+"NumX+=NumberWidth*1.1;"
				+"}"

				// Draw counter numbers
				+"var NumberText=\"\"+Amount;"
				+"while (NumberText.length<6)"
					+"NumberText=\"0\"+NumberText;"

				+"NumX=WidthPx*0.08;"
				+"for(i=0;i<6;i++)"
				+"{"
					+"ctx.fillStyle=\"rgba(0,0,0,\" + Math.min(Math.max(AmountInc-(i*0.15), 0), 1) + \")\";"
					+"ctx.fillText(NumberText.charAt(i), NumX+(NumberWidth*0.5), BlockY+(BlockHeight*0.5));"
					+"NumX+=NumberWidth*1.1;"
				+"}"

			// Red section
				+"var RedStartRad=Math.PI;"
				+"var RedEndRad=RedStartRad+((1.5*Math.PI)*(RedLength/TotalLength));"
				+"ctx.beginPath();"
				+"ctx.strokeStyle=\"rgba(255,0,0,\" + Alpha + \")\";"
				+"ctx.lineWidth=LineWidth;"
				+"ctx.arc(CenterX, CenterY, Radius, RedStartRad, RedEndRad);"
				+"ctx.stroke();"
				+"ctx.closePath();"
				
			// Yellow section
				+"var YellowStartRad=RedEndRad;"
				+"var YellowEndRad=YellowStartRad+((1.5*Math.PI)*(YellowLength/TotalLength));"
				+"ctx.beginPath();"
				+"ctx.strokeStyle=\"rgba(255,255,0,\" + Alpha + \")\";"
				+"ctx.lineWidth=LineWidth;"
				+"ctx.arc(CenterX, CenterY, Radius, YellowStartRad, YellowEndRad);"
				+"ctx.stroke();"
				+"ctx.closePath();"

			// Green section
				+"var GreenStartRad=YellowEndRad;"
				+"var GreenEndRad=GreenStartRad+((1.5*Math.PI)*(GreenLength/TotalLength));"
				+"ctx.beginPath();"
				+"ctx.strokeStyle=\"rgba(0,180,0,\" + Alpha + \")\";"
				+"ctx.lineWidth=LineWidth;"
				+"ctx.arc(CenterX, CenterY, Radius, GreenStartRad, GreenEndRad);"
				+"ctx.stroke();"
				+"ctx.closePath();"

			// Circle Numbers
				+"var NumbersRadius=NumbersRadiusPerc*WidthPx;"
				+"ctx.fillStyle=\"rgba(0,0,0,\" + Alpha + \")\";"
				+"ctx.textAlign=\"center\";"
				+"ctx.textBaseline=\"middle\";"		
				+"ctx.font=\"\"+(NumberFontSizePerc*WidthPx)+\"px Calibri\";"	
				+"ctx.fillText(\"0\", CenterX + (Math.sin(RedStartRad-(Math.PI*-0.5))*NumbersRadius), CenterY + (Math.cos(RedStartRad-(Math.PI*-0.5))*-NumbersRadius));"
				+"ctx.fillText(\"\"+RedCount, CenterX + (Math.sin(YellowStartRad-(Math.PI*-0.5))*NumbersRadius), CenterY + (Math.cos(YellowStartRad-(Math.PI*-0.5))*-NumbersRadius));"
				+"ctx.fillText(\"\"+(RedCount+YellowCount), CenterX + (Math.sin(GreenStartRad-(Math.PI*-0.5))*NumbersRadius), CenterY + (Math.cos(GreenStartRad-(Math.PI*-0.5))*-NumbersRadius));"

			// Target arrow
				+"var TargetArrowRad=0;"
				+"if (TargetNumber<RedCount)" // Target in red area
					+"TargetArrowRad=(TargetNumber/RedCount)*(RedEndRad-RedStartRad);"
				+"else if (TargetNumber<(RedCount+YellowCount))" // Target in yellow area
					+"TargetArrowRad=(((TargetNumber-RedCount)/YellowCount) * (YellowEndRad-YellowStartRad)) + (RedEndRad-RedStartRad);"
				+"else if (TargetNumber<(RedCount+YellowCount+GreenCount))" // Target in green area
					+"TargetArrowRad=(((TargetNumber-(RedCount+YellowCount))/GreenCount) * (GreenEndRad-GreenStartRad)) + (YellowEndRad-RedStartRad);"
				+"else " // Target outside range
					+"TargetArrowRad=GreenEndRad-Math.PI;"
				
				+"var ArrowPerc=(-1.13*IncrPerc)/(-1.13-IncrPerc+1.0);"
				+"var ArrowAngle=ArrowPerc*TargetArrowRad;"
				+"var ArrowLength=WidthPx*ArrowLengthPerc;"
				+"var normal = { x: Math.sin(ArrowAngle-(Math.PI*0.5)), y: -Math.cos(ArrowAngle-(Math.PI*0.5)) };"
				+"var tangent = {"
				+"	x: -normal.y,"
				+"	y: normal.x"
				+"};"

				+"ctx.beginPath();"
				+"ctx.fillStyle=\"rgba(0,0,0,\" + Alpha + \")\";"
				+"ctx.moveTo(CenterX+(tangent.x*ArrowStartWidth*WidthPx*0.5), CenterY+(tangent.y*ArrowStartWidth*WidthPx*0.5));"
				+"ctx.lineTo(CenterX+(normal.x*ArrowLength)+(tangent.x*ArrowEndWidth*WidthPx*0.5), CenterY+(normal.y*ArrowLength)+(tangent.y*ArrowEndWidth*WidthPx*0.5));"
				+"ctx.lineTo(CenterX+(normal.x*ArrowLength)+(tangent.x*ArrowEndWidth*WidthPx*-0.5), CenterY+(normal.y*ArrowLength)+(tangent.y*ArrowEndWidth*WidthPx*-0.5));"
				+"ctx.lineTo(CenterX+(tangent.x*ArrowStartWidth*WidthPx*-0.5), CenterY+(tangent.y*ArrowStartWidth*WidthPx*-0.5));"

				+"ctx.fill();"
			+"}"

			+"OnLoaded();"
			+"</script>";
        }
    }
}
