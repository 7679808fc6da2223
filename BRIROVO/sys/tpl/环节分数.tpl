<?xml version="1.0" encoding="utf-8"?>
<panel categ="" comments="" cx="1024" cy="768" TempletBackGroundColor="-16777216" TempletBackGroundImageFilePath="">
<tpl nameid="标题" type="tmpTxt" visible="True" EnableMoving="True" left="0" top="8" width="1024" height="48" fColor="-1" strtxt="环节得分" fontname="黑体" fontSize="32" Alignment="1" LineAlignment="1" />
<tpl nameid="对象" type="tmpDuixiang" visible="True" EnableMoving="True" left="8" top="64" width="1008" height="50" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="对象编号" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="66" width="120" height="46" fColor="-256" strtxt="编号" fontname="黑体" fontSize="28" Alignment="1" LineAlignment="1" />
  <tpl nameid="对象名称" type="tmpTxt" visible="True" EnableMoving="True" left="132" top="66" width="882" height="46" fColor="-256" strtxt="对象名称" fontname="黑体" fontSize="28" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分1" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="8" top="130" width="240" height="72" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="环节名称" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="132" width="236" height="30" fColor="-1" strtxt="环节1" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="10" top="164" width="236" height="36" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="26" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分2" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="258" top="130" width="240" height="72" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="环节名称" type="tmpTxt" visible="True" EnableMoving="True" left="260" top="132" width="236" height="30" fColor="-1" strtxt="环节2" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="260" top="164" width="236" height="36" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="26" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分3" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="508" top="130" width="240" height="72" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="环节名称" type="tmpTxt" visible="True" EnableMoving="True" left="510" top="132" width="236" height="30" fColor="-1" strtxt="环节3" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="510" top="164" width="236" height="36" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="26" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分4" type="tmpPeiweiscore" visible="True" EnableMoving="True" left="758" top="130" width="240" height="72" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="环节名称" type="tmpTxt" visible="True" EnableMoving="True" left="760" top="132" width="236" height="30" fColor="-1" strtxt="环节4" fontname="黑体" fontSize="18" Alignment="1" LineAlignment="1" />
  <tpl nameid="明细总分" type="tmpTxt" visible="True" EnableMoving="True" left="760" top="164" width="236" height="36" fColor="-256" strtxt="0.00" fontname="黑体" fontSize="26" Alignment="1" LineAlignment="1" />
</tpl>
<tpl nameid="环节分1(柱状图)" type="tmpTrend" visible="True" EnableMoving="True" left="70" top="250" width="120" height="200" fColor="-1" strtxt="环节1" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="70" top="250" width="118" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="False" EnableMoving="False" left="70" top="250" width="118" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="70" top="250" width="118" height="20" fColor="-1" strtxt="环节1" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="75" top="250" width="110" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="150" cay="1.5" />
</tpl>
<tpl nameid="环节分2(柱状图)" type="tmpTrend" visible="True" EnableMoving="True" left="320" top="250" width="120" height="200" fColor="-1" strtxt="环节2" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="320" top="250" width="118" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="False" EnableMoving="False" left="320" top="250" width="118" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="320" top="250" width="118" height="20" fColor="-1" strtxt="环节2" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="325" top="250" width="110" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="150" cay="1.5" />
</tpl>
<tpl nameid="环节分3(柱状图)" type="tmpTrend" visible="True" EnableMoving="True" left="570" top="250" width="120" height="200" fColor="-1" strtxt="环节3" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="570" top="250" width="118" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="False" EnableMoving="False" left="570" top="250" width="118" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="570" top="250" width="118" height="20" fColor="-1" strtxt="环节3" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="575" top="250" width="110" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="150" cay="1.5" />
</tpl>
<tpl nameid="环节分4(柱状图)" type="tmpTrend" visible="True" EnableMoving="True" left="820" top="250" width="120" height="200" fColor="-1" strtxt="环节4" fontname="黑体" fontSize="24" Alignment="1" LineAlignment="1" layouttype="0">
  <tpl nameid="数目" type="tmpTxt" visible="True" EnableMoving="False" left="820" top="250" width="118" height="24" fColor="-1" strtxt="0" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="百分比" type="tmpTxt" visible="False" EnableMoving="False" left="820" top="250" width="118" height="24" fColor="-23296" strtxt="" fontname="黑体" fontSize="16" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱状图标题" type="tmpTxt" visible="True" EnableMoving="False" left="820" top="250" width="118" height="20" fColor="-1" strtxt="环节4" fontname="黑体" fontSize="14" Alignment="1" LineAlignment="1" />
  <tpl nameid="柱条" type="tempZhzi" visible="True" EnableMoving="False" left="825" top="250" width="110" height="1" bfullbkColor="True" bkColor="-10185235" maxRang="100" minRang="0" maxHeight="150" cay="1.5" />
</tpl>
<tpl nameid="lbl最后得分" type="tmpTxt" visible="True" EnableMoving="True" left="520" top="480" width="160" height="40" fColor="-1" strtxt="最后得分" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" />
<tpl nameid="最后得分" type="tmpTxt" visible="True" EnableMoving="True" left="680" top="480" width="160" height="40" fColor="-23296" strtxt="0.00" fontname="黑体" fontSize="30" Alignment="1" LineAlignment="1" />
<tpl nameid="lbl名次All" type="tmpTxt" visible="True" EnableMoving="True" left="840" top="480" width="80" height="40" fColor="-1" strtxt="名次" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" />
<tpl nameid="名次All" type="tmpTxt" visible="True" EnableMoving="True" left="920" top="480" width="90" height="40" fColor="-23296" strtxt="" fontname="黑体" fontSize="30" Alignment="1" LineAlignment="1" />
</panel>
