<?xml version="1.0" encoding="utf-8"?>
<panel categ="" comments="" cx="1024" cy="768" TempletBackGroundColor="-16777216" TempletBackGroundImageFilePath="">
<tpl nameid="颁奖项目名称" type="tmpTxt" visible="True" EnableMoving="True" left="0" top="8" width="1024" height="56" fColor="-23296" strtxt="颁奖" fontname="黑体" fontSize="36" Alignment="1" LineAlignment="1" />
<tpl nameid="排行榜" type="tmpPHB" visible="True" EnableMoving="True" left="8" top="90" width="860" height="360">
  <tpl nameid="排行榜标题" type="tmpPhbtitle" visible="True" EnableMoving="False" left="8" top="90" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="90" width="100" height="38" fColor="-256" strtxt="名次" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="90" width="140" height="38" fColor="-256" strtxt="编号" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="90" width="420" height="38" fColor="-256" strtxt="名称" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="90" width="200" height="38" fColor="-256" strtxt="得分" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录1" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="130" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="130" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="130" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="130" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="130" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录2" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="170" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="170" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="170" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="170" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="170" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录3" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="210" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="210" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="210" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="210" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="210" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录4" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="250" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="250" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="250" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="250" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="250" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录5" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="290" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="290" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="290" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="290" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="290" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录6" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="330" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="330" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="330" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="330" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="330" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录7" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="370" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="370" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="370" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="370" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="370" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
  <tpl nameid="排行榜记录8" type="tmpPhbjilu" visible="True" EnableMoving="False" left="8" top="410" width="860" height="38" bdrawFrm="True" frmColor="-8355712">
  <tpl nameid="排名" type="tmpPhbColum" visible="True" EnableMoving="False" left="8" top="410" width="100" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象编号" type="tmpPhbColum" visible="True" EnableMoving="False" left="108" top="410" width="140" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="对象名称" type="tmpPhbColum" visible="True" EnableMoving="False" left="248" top="410" width="420" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
  <tpl nameid="最后得分" type="tmpPhbColum" visible="True" EnableMoving="False" left="668" top="410" width="200" height="38" fColor="-1" strtxt="" fontname="黑体" fontSize="22" Alignment="1" LineAlignment="1" bdrawFrm="True" frmColor="-8355712" />
</tpl>
</tpl>
</panel>
