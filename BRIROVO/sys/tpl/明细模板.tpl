<?xml version="1.0" encoding="utf-8"?>
<panel categ="" comments="" cx="1024" cy="768" TempletBackGroundColor="-16777216" TempletBackGroundImageFilePath="">
<tpl nameid="标题" type="tmpTxt" visible="True" EnableMoving="True" left="0" top="8" width="1024" height="48" fColor="-1" strtxt="明细得分" fontname="黑体" fontSize="32" Alignment="1" LineAlignment="1" />
<tpl nameid="对象" type="tmpDuixiang" visible="True" EnableMoving="True" left="8" top="64" width="1008" height="50" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="对象编号" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="66" width="120" height="46" fColor="-256" strtxt="编号" fontname="黑体" fontSize="28" Alignment="1" LineAlignment="1" />
  <tpl nameid="对象名称" type="tmpTxt" visible="True" EnableMoving="True" left="132" top="66" width="882" height="46" fColor="-256" strtxt="对象名称" fontname="黑体" fontSize="28" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委1" type="tmpPeiwei" visible="True" EnableMoving="True" left="8" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="126" width="116" height="32" fColor="-1" strtxt="评委1" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委1评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="8" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委2" type="tmpPeiwei" visible="True" EnableMoving="True" left="132" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="134" top="126" width="116" height="32" fColor="-1" strtxt="评委2" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委2评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="132" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="134" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="134" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="134" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="134" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委3" type="tmpPeiwei" visible="True" EnableMoving="True" left="256" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="258" top="126" width="116" height="32" fColor="-1" strtxt="评委3" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委3评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="256" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="258" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="258" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="258" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="258" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委4" type="tmpPeiwei" visible="True" EnableMoving="True" left="380" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="382" top="126" width="116" height="32" fColor="-1" strtxt="评委4" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委4评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="380" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="382" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="382" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="382" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="382" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委5" type="tmpPeiwei" visible="True" EnableMoving="True" left="504" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="506" top="126" width="116" height="32" fColor="-1" strtxt="评委5" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委5评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="504" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="506" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="506" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="506" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="506" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委6" type="tmpPeiwei" visible="True" EnableMoving="True" left="628" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="630" top="126" width="116" height="32" fColor="-1" strtxt="评委6" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委6评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="628" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="630" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="630" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="630" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="630" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委7" type="tmpPeiwei" visible="True" EnableMoving="True" left="752" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="754" top="126" width="116" height="32" fColor="-1" strtxt="评委7" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委7评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="752" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="754" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="754" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="754" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="754" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委8" type="tmpPeiwei" visible="True" EnableMoving="True" left="876" top="124" width="120" height="36" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="评委名称" type="tmpTxt" visible="True" EnableMoving="True" left="878" top="126" width="116" height="32" fColor="-1" strtxt="评委8" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="评委8评分" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="876" top="162" width="120" height="138" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="878" top="164" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="878" top="198" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="878" top="232" width="116" height="32" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="878" top="266" width="116" height="32" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="20" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分0" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="8" top="360" width="400" height="162" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="环节名称" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="362" width="396" height="30" fColor="-1" strtxt="本环节" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分1" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="394" width="396" height="28" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分2" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="424" width="396" height="28" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细分3" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="454" width="396" height="28" fColor="-16711681" strtxt="0.00" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="484" width="396" height="36" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="26" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="lbl最后得分" type="tmpTxt" visible="True" EnableMoving="True" left="520" top="420" width="160" height="40" fColor="-1" strtxt="最后得分" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" />
<tpl nameid="最后得分" type="tmpTxt" visible="True" EnableMoving="True" left="680" top="420" width="160" height="40" fColor="-23296" strtxt="0.00" fontname="黑体" fontSize="30" Alignment="1" LineAlignment="1" />
<tpl nameid="lbl名次All" type="tmpTxt" visible="True" EnableMoving="True" left="840" top="420" width="80" height="40" fColor="-1" strtxt="名次" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" />
<tpl nameid="名次All" type="tmpTxt" visible="True" EnableMoving="True" left="920" top="420" width="90" height="40" fColor="-23296" strtxt="" fontname="黑体" fontSize="30" Alignment="1" LineAlignment="1" />
</panel>
